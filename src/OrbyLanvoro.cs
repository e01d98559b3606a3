/*
 * Boss enemy that creates fifty minion enemies and, while any remain in its list, alternates
 * between a gather phase (mode 0) and one of five formation attacks (modes 1 to 5), steering the
 * minions into shapes around itself as it moves toward a destination chosen for each phase. The
 * `change` timer drives this cycle, and the fields for ring progress, firing index and gun loading
 * are reset on each switch. Once the list is empty the boss becomes vulnerable and repeats a spin,
 * aim and charge routine until it hits a screen edge. At health 25 or below it plays its defeat
 * effects once and drains its health, and at 5 or below it removes itself and ends the level.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DvS
{
    class OrbyLanvoro : EnemyEntity
    {
        /// <summary>
        /// Milliseconds since the last volley in mode 2; it starts at 250, the firing interval, so
        /// the first check after loading passes at once.
        /// </summary>
        float SinceLastFire = 250;

        /// <summary>
        /// Second sprite drawn beneath the main shell and spun independently by innerspin.
        /// </summary>
        AnimationFlyWeight inner;

        /// <summary>
        /// Minions owned by this boss and also registered with EntityManager; list position decides
        /// each minion's formation slot and its order of launch in mode 2.
        /// </summary>
        List<EnemyEntity> peons;

        /// <summary>
        /// Mode 2 flag: true while minions are still moving into the row at the boss, false once
        /// all are seated and firing may begin; set back to true on each phase switch.
        /// </summary>
        bool loadGun = true;
        /// <summary>
        /// Phase angles for the formation modes, advanced by a fixed step each frame; mode 1 moves
        /// CircleProgress2 in the opposite direction to build a counter-rotating ring.
        /// </summary>
        float CircleProgress;
        float CircleProgress2;
        /// <summary>
        /// Mode 1 inner ring radius, from 150 to 250; the outer ring uses 400 minus this, so the
        /// two radii swap back and forth.
        /// </summary>
        float CircleSize;

        /// <summary>
        /// Mode 2 index of the next minion to launch; minions before it have already been fired.
        /// </summary>
        int AtShip;
        
        /// <summary>
        /// Milliseconds spent in the current phase; a value above 5000 triggers the next switch.
        /// </summary>
        float change;
        /// <summary>
        /// 0 is the gather phase; 1 to 5 select the attack formation.
        /// </summary>
        int mode;
        /// <summary>
        /// Attack chosen at the start of a gather phase, so the boss can already be flying to that
        /// attack's starting point while gathering.
        /// </summary>
        int NextMode;

        bool Charge;

        /// <summary>
        /// Countdown in milliseconds for the charge routine after all minions are gone; reset to
        /// 750 whenever the boss hits a screen edge.
        /// </summary>
        float untilCharge = 500;
        /// <summary>
        /// Set once a target has been chosen during the countdown, and cleared when the charge
        /// starts, so each of those steps runs once per countdown.
        /// </summary>
        bool DirectionSet = false;
        /// <summary>
        /// Spin rate added to Direction each frame during the countdown.
        /// </summary>
        float directionSpeed;

        /// <summary>
        /// Per-minion phase step in mode 5, redrawn from 0 to 5 on each phase switch so that
        /// formation changes shape every time.
        /// </summary>
        float crazyMath = 0.1f;
        
        /// <summary>
        /// Angle the shell is drawn at: it turns slowly while minions remain and follows Direction
        /// during the charge routine.
        /// </summary>
        float rotation;
        float innerspin = 1000;

        /// <summary>
        /// Latch that makes the defeat effects run on only the first dying frame.
        /// </summary>
        bool omgHeDead;
        bool BlowingUpSoundPlaying;

        int numLoaded;

        public OrbyLanvoro(){
            // Damage is blocked while minions remain; the charge routine clears this.
            Invulnerable = true;
            health = 80;
            DirectionAlign = true;
            inner = new AnimationFlyWeight("OrbyLanvoroInner");
			AnimationFlyWeight = new AnimationFlyWeight("OrbyLanvoro");

            peons = new List<EnemyEntity>();

            // Minions start above the screen at y -100, spread along x by i/50*1250, so i=0 is at
            // 0 and i=49 at 1225.
            for (int i = 0; i < 50; i++)
            {
                EnemyEntity peon = new EnemyEntity();
                peon.ID = 4000;

                peon.Location = new Vector2((float)i / 50 * 1250, -100);
                peon.DirectionAlign = true;

                // NextMode is drawn again on each pass, so only the last draw survives, and that
                // value sets the boss's first Destination through the switch below.
                NextMode = Maths.random.Next(5) + 1;

                peon.Speed = 10;
                peon.MaxTurnSpeed = 0.1f;
                peon.AnimationFlyWeight = new AnimationFlyWeight("OrbyBuddy");
                peon.health = 7;
                peons.Add(peon);

                // Each minion is handed to EntityManager as well as kept in peons; the boss only
                // sets their Location, Speed and Direction.
                EntityManager.Add(peon);

                switch (NextMode)
                {
                    case 1: Destination = new Vector2(200 + 780, 320 + 100); break;
                    case 2: Destination = new Vector2(500, 0); break;
                    case 3: Destination = new Vector2(100, 360); break;
                    case 4: Destination = new Vector2(500, 340); break;
                    case 5: Destination = new Vector2(500, 240); break;
                }
            }
        }

        //draw base
        public override void Draw(GameTime gameTime)
        {
            // Drawn first so the shell covers it; Fade scales the green and blue channels, so
            // lower values tint toward red, and alpha 200 leaves the inner sprite slightly
            // see-through.
            inner.DrawRotated(gameTime, Location, effect, 1, new Color(255, (int)(255 * Fade), (int)(255 * Fade), 200), scale, innerspin);

			// The shell is drawn at rotation plus 1.5π, so the sprite is turned three quarters of
			// a turn from the stored angle.
			AnimationFlyWeight.DrawRotated(gameTime, Location, effect, 1, new Color(255, (int)(255 * Fade), (int)(255 * Fade), 255), scale, rotation + (float)(Math.PI * 1.5));
        }

        public override void Update(GameTime gameTime)
        {
            // Spin advances by a fixed amount per frame, not by elapsed time.
            innerspin -= 0.1f;
            //if has peons
            if (peons.Count() > 0)
            {
                rotation += 0.02f;

                Invulnerable = true;
                // Phase switch: ring progress, firing index and gun loading are cleared for
                // whichever phase comes next.
                if (change > 5000) // change mode
                {
                    crazyMath = (float)Maths.random.NextDouble() * 5;
                    CircleProgress = 0;
                    CircleProgress2 = 0;
                    AtShip = 0;
                    loadGun = true;

                    // Gather to attack: change restarts at 0, so an attack lasts 5000 ms unless
                    // mode 2 cuts it short; modes 1 and 3 also set their own boss speed, and the
                    // rest keep the gather speed of 600.
                    if (mode == 0)
                    {
                        change = 0;
                        mode = NextMode;

                        switch (NextMode)
                        {
                            case 1: Destination = new Vector2(200, 320 + 000); Speed = 210;break;
                            case 2: Destination = new Vector2(500, 0); break;
                            case 3: Destination = new Vector2(700, 360); Speed = 180; break;
                            case 4: Destination = new Vector2(500, 340); break;
                            case 5: Destination = new Vector2(500, 240); break;
                        }
                    }
                    else
                    {
                        // Attack to gather: change restarts at 2000, so gathering lasts about 3000
                        // ms; the next attack is chosen now and the boss heads for its starting
                        // point. For example, NextMode 3 gathers toward (100,360), then attacks
                        // toward (700,360) at speed 180.
                        mode = 0;
                        change = 2000;
                        NextMode = Maths.random.Next(5) + 1;

                        // Minions scatter in random directions at speed 10 before mode 0 pulls
                        // them back.
                        for (int i = 0; i < peons.Count; i++)
                        {
                            peons[i].Speed = 10;
                            peons[i].Direction = (float)(Maths.random.NextDouble() * 2 * Math.PI);
                        }
                        
                        Speed = 600;

                        switch (NextMode)
                        {
                            case 1: Destination = new Vector2(200 + 780, 320); break;
                            case 2: Destination = new Vector2(500, 0); break;
                            case 3: Destination = new Vector2(100, 360); break;
                            case 4: Destination = new Vector2(500, 340); break;
                            case 5: Destination = new Vector2(500, 240); break;
                        }
                    }
                }

                switch (mode)
                {
                    case 0:
                        // Gather: a minion more than 100 px from the boss centre turns toward it
                        // through its own RotationCalculation, so it curves in rather than
                        // snapping; closer minions keep their heading.
                        for (int i = 0; i < peons.Count(); i++)
                        {
                            if (Maths.distance(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle,
                                Location +  AnimationFlyWeight.SpriteMiddle) > 100)
                            {
                                peons[i].Direction = peons[i].RotationCalculation(Maths.AngleToTarget(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, 
                                    Location +  AnimationFlyWeight.SpriteMiddle), peons[i].Direction);
                            }

                            if (peons[i].health <= 0)
                            {
                                peons.RemoveAt(i);
                            }
                        }
                        break;

                    case 1:
                        // Two rings: the first half of the list orbits at CircleSize and the
                        // second half at 400 - CircleSize, moving opposite ways.
                        CircleSize = (float)Math.Sin(CircleProgress) * 50 + 200;
                        for (int i = 0; i < peons.Count(); i++)
                        {
                            Vector2 Dest = new Vector2();
                            if (i < peons.Count() / 2)
                            {
                                // i/Count*2 runs from 0 to just under 1 across each half, so each
                                // half spreads evenly over one full turn; with 50 minions, i=0..24
                                // maps to 0..0.96 and i=25..49 to 1.0..1.96, the same set of
                                // angles.
                                Dest = Maths.pointOnACircle(CircleSize, ((float)i / peons.Count * 2) * (float)Math.PI * 2 + CircleProgress) + Location + AnimationFlyWeight.SpriteMiddle;
                            }
                            else
                            {
                                Dest = Maths.pointOnACircle(400 - CircleSize, ((float)i / peons.Count * 2) * (float)Math.PI * 2 + CircleProgress2) + Location + AnimationFlyWeight.SpriteMiddle;
                            }

                            // Minions far from their ring point steer toward it; within 20 px they
                            // are placed exactly on it, so they then ride the ring as it turns.
                            if (Maths.distance(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, Dest) > 20)
                            {
                                peons[i].Direction = peons[i].RotationCalculation(Maths.AngleToTarget(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, Dest), peons[i].Direction);
                            }
                            else
                            {
                                peons[i].Location = Dest;
                            }


                            if (peons[i].health <= 0)
                            {
                                peons.RemoveAt(i);
                            }

                        }

                        CircleProgress += 0.06f;
                        CircleProgress2 -= 0.06f;
                        break;
                    case 2:
                        // Loading: minions form a row starting at the boss centre, 10 px apart
                        // along x, and fly straight at their slot using Maths.angle with no turn
                        // limit.
                        if (loadGun)
                        {
                            int count = 0;

                            for (int i = 0; i < peons.Count(); i++)
                            {
                                Vector2 slot = Location + AnimationFlyWeight.SpriteMiddle - peons[i].AnimationFlyWeight.SpriteMiddle + new Vector2(i * 10, 0);

                                // Once seated a minion has Speed 0, so this test fails from then
                                // on and the minion is pinned to its slot each frame as the boss
                                // moves.
                                if (Maths.distance(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, 
                                    slot) > 20 && peons[i].Speed > 0)
                                {
                                    peons[i].Direction = Maths.angle(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, slot);
                                }
                                else
                                {
                                    peons[i].Location = slot;
                                    peons[i].Speed = 0;
                                    // A seated minion gets direction π/2; the middle minion of
                                    // each volley keeps this when launched.
                                    peons[i].Direction = (float)Math.PI / 2;
                                    count++;
                                }

                                if (peons[i].health <= 0)
                                {
                                    peons.RemoveAt(i);
                                }
                            }

                            // Loading ends once every listed minion counted as seated in the same
                            // frame, and launching starts at index 0.
                            if (count >= peons.Count())
                            {
                                loadGun = false;
                                AtShip = 0;
                            }
                        }
                        else
                        {
                            SinceLastFire += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                            // Every 250 ms a volley leaves from the boss centre at speed 15: three
                            // minions in a fan while three remain, otherwise one at a time.
                            if (SinceLastFire >= 250)
                            {
                                SinceLastFire = 0;
                                // With 50 minions, triples launch at AtShip 0, 3, ... 45 (up to
                                // index 47); 48+2 is not below 50, so 48 and 49 go singly, and at
                                // AtShip 50 the phase is pushed toward its end.
                                if (AtShip + 2 < peons.Count())
                                {
                                    peons[AtShip].Location = Location + AnimationFlyWeight.SpriteMiddle - peons[AtShip].AnimationFlyWeight.SpriteMiddle;
                                    peons[AtShip + 1].Location = Location + AnimationFlyWeight.SpriteMiddle - peons[AtShip + 1].AnimationFlyWeight.SpriteMiddle;
                                    peons[AtShip + 2].Location = Location + AnimationFlyWeight.SpriteMiddle - peons[AtShip + 2].AnimationFlyWeight.SpriteMiddle;

                                    peons[AtShip].Speed = 15;
                                    peons[AtShip + 1].Speed = 15;
                                    peons[AtShip + 2].Speed = 15;

                                    peons[AtShip].Direction = (float)Math.PI * 0.25f;
                                    peons[AtShip + 2].Direction = (float)Math.PI * 0.75f;

                                    AtShip+=3;
                                }
                                else
                                {
                                    if (AtShip < peons.Count())
                                    {
                                        peons[AtShip].Location = Location + AnimationFlyWeight.SpriteMiddle - peons[AtShip].AnimationFlyWeight.SpriteMiddle;
                                        peons[AtShip].Speed = 15;

                                        AtShip++;
                                    }
                                    else
                                    {
                                        // Raising change to 4000 leaves about 1000 ms before the
                                        // next switch; a value already above 4000 is kept.
                                        if (change < 4000)
                                        {
                                            change = 4000;
                                        }
                                    }
                                }

                            }

                            // Unfired minions are pinned in a row with the next one to launch 10
                            // px from the boss centre, (i+1-AtShip)*10, so the row shrinks toward
                            // the boss as AtShip advances.
                            for (int i = 0; i < peons.Count(); i++)
                            {
                                if (i >= AtShip)
                                {
                                    Vector2 slot = Location + AnimationFlyWeight.SpriteMiddle - peons[i].AnimationFlyWeight.SpriteMiddle + new Vector2((i + 1 - AtShip) * 10, 0);
                                    peons[i].Location = slot;
                                }

                                // A fired minion that passes y 720 is returned to the boss centre
                                // and stopped.
                                if (peons[i].Location.Y > 720)
                                {
                                    peons[i].Location = Location + AnimationFlyWeight.SpriteMiddle - peons[i].AnimationFlyWeight.SpriteMiddle;
                                    peons[i].Speed = 0;
                                }


                                if (peons[i].health <= 0)
                                {
                                    peons.RemoveAt(i);
                                    // Removing a fired minion moves the unfired ones down one
                                    // place, so AtShip moves with them.
                                    if (i < AtShip)
                                    {
                                        AtShip--;
                                    }
                                }
                            }
                        }
                        break;
                    case 3:
                        // Formation of rings of five: i%5 spaces five minions evenly around each
                        // ring, GridLock's result sets both ring radius and angle offset, and
                        // change/6000*64 widens every ring as the phase goes on.
                        for (int i = 0; i < peons.Count(); i++)
                        {
                            Vector2 Dest = new Vector2();
                            if (peons[i].health > 0)
                            {
                                // For a GridLock result of 0 at change 3000, r = (0/5+1)*(0.5*64)
                                // = 32 px.
                                float r = (Maths.GridLock(5, i, false) / 5 + 1) * ((change / 6000)* 64);
                                float r2 = Maths.GridLock(5, i, false) * 4;

                                Dest = Maths.pointOnACircle(r, ((((float)(i % 5))/5) * (float)Math.PI * 2) + CircleProgress + r2) + Location + AnimationFlyWeight.SpriteMiddle - peons[i].AnimationFlyWeight.SpriteMiddle;


                                // A minion steers straight at its point until within 20 px or
                                // already stopped, then is fixed to the point each frame, facing
                                // the boss centre.
                                if (Maths.distance(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, Dest) > 20 && peons[i].Speed > 0)
                                {
                                    peons[i].Direction = Maths.angle(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, Dest);
                                }
                                else
                                {
                                    peons[i].Location = Dest;
                                    peons[i].Speed = 0;
                                    peons[i].Direction = Maths.angle(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, Location + AnimationFlyWeight.SpriteMiddle);
                                }
                            }
                        }

                        CircleProgress += 0.03f;
                        break;
                    case 4:

                        for (int i = 0; i < peons.Count(); i++)
                        {
                            Vector2 Dest = new Vector2();
                            if (peons[i].health > 0)
                            {
                                // Wave line: x spaces minions 25 px apart around the boss centre
                                // (for 50 minions, i*25-600 gives -600 to 625), and y follows a
                                // sine of amplitude 200 moving along the line as CircleProgress
                                // falls.
                                Vector2 relative = new Vector2(i * 25 - peons.Count() * 12, (float)(Math.Sin(i * 0.5 + CircleProgress) * 200));
                                Dest = relative + Location + AnimationFlyWeight.SpriteMiddle - peons[i].AnimationFlyWeight.SpriteMiddle;

                                if (Maths.distance(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, Dest) > 20 && peons[i].Speed > 0)
                                {
                                    peons[i].Direction = Maths.angle(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, Dest);
                                }
                                else
                                {
                                    // Seated minions face the previous minion in the list, and the
                                    // first faces π, so the line reads as a chain.
                                    if (i == 0)
                                    {
                                        peons[i].Direction = (float)Math.PI;
                                    }
                                    else
                                    {
                                        peons[i].Direction = Maths.angle(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, peons[i - 1].Location + peons[i - 1].AnimationFlyWeight.SpriteMiddle);
                                    }

                                    peons[i].Location = Dest;
                                    peons[i].Speed = 0;
                                }
                            }


                        }
                        CircleProgress -= 0.03f;

                        break;
                    case 5:

                        for (int i = 0; i < peons.Count(); i++)
                        {
                            Vector2 Dest = new Vector2();
                            if (peons[i].health > 0)
                            {
                                // Curve pattern of radius 300 on each axis; crazyMath sets how far
                                // apart neighbouring minions sit along x, so each mode 5 phase
                                // traces a different shape.
                                Vector2 relative = new Vector2((float)Math.Sin(CircleProgress + i * crazyMath) * 300, (float)(Math.Cos(i * 0.5 + CircleProgress) * 300));
                                Dest = relative + Location + AnimationFlyWeight.SpriteMiddle - peons[i].AnimationFlyWeight.SpriteMiddle;

                                if (Maths.distance(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, Dest) > 20 && peons[i].Speed > 0)
                                {
                                    peons[i].Direction = Maths.angle(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, Dest);
                                }
                                else
                                {
                                    if (i == 0)
                                    {
                                        peons[i].Direction = (float)Math.PI;
                                    }
                                    else
                                    {
                                        peons[i].Direction = Maths.angle(peons[i].Location + peons[i].AnimationFlyWeight.SpriteMiddle, peons[i - 1].Location + peons[i - 1].AnimationFlyWeight.SpriteMiddle);
                                    }

                                    peons[i].Location = Dest;
                                    peons[i].Speed = 0;
                                }
                            }


                        }
                        CircleProgress -= 0.03f;
                        break;
                }

                    
                    // Phase time is added after the formation step, so the switch check at the top
                    // sees it on the next frame.
                    change += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    // Speed here is in pixels per second: at 600 and 1/60 s per frame the boss
                    // moves 10 px; if the remaining distance is no more than one step it is placed
                    // at the destination instead of overshooting.
                    float distancey = Maths.distance(Location - AnimationFlyWeight.SpriteMiddle, Destination);


                    if (distancey > (Speed * gameTime.ElapsedGameTime.TotalSeconds))
                    {
                        Direction = Maths.angle(Location - AnimationFlyWeight.SpriteMiddle, Destination);
                        Location += Maths.pointOnACircle((float)(Speed * gameTime.ElapsedGameTime.TotalSeconds), Direction);
                    }
                    else
                    {
                        Location = Destination +  AnimationFlyWeight.SpriteMiddle;
                    }
            }
            else
            {
                // Charge routine, used once the minion list is empty; Speed is treated as pixels
                // per frame in this branch.
                if (health > 25)
                {
                    Invulnerable = false;
                    rotation = Direction;

                    // Where the boss centre will be after this frame's move; leaving the 1280 by
                    // 720 area stops the boss and restarts the countdown at 750.
                    Vector2 futurelocation = Location +  AnimationFlyWeight.SpriteMiddle + Maths.pointOnACircle(Speed, Direction);
                    if (futurelocation.X >= 1280 || futurelocation.X <= 0 || futurelocation.Y >= 720 || futurelocation.Y < 0) // If Hit side. Reset and stop
                    {
                        DirectionSet = false;
                        untilCharge = 750;
                        directionSpeed = 0;
                        Speed = 0;
                    }

                    // Countdown stages: at 150 ms or more the spin speeds up by 0.01 each frame,
                    // from 150 down to 75 it slows by 0.5 each frame, and below 75 a target is
                    // chosen once. Starting from 750 that gives 600 ms of spin-up and 75 ms of
                    // braking.
                    if (untilCharge > 0)
                    {
                        if (untilCharge >= 150)
                        {
                            directionSpeed += 0.01f;
                            Direction += directionSpeed;
                        }
                        else if (untilCharge > 75)
                        {
                            directionSpeed -= 0.5f;
                            Direction += directionSpeed;
                        }
                        else if (DirectionSet == false)
                        {

                            DirectionSet = true;

                            int count = 0;
                            int targetOne = 0;
                            int targetTwo = -1;
                            // First active living player goes into targetOne; each later one
                            // overwrites targetTwo, so with three or more count exceeds 2 and
                            // neither branch below changes Direction.
                            for (int i = 0; i < GameManager.Players.Count(); i++)
                            {
                                if (GameManager.Players[i].Active && !GameManager.Players[i].isDead)
                                {
                                    if (count == 0)
                                    {
                                        targetOne = i;
                                    }
                                    else
                                    {
                                        targetTwo = i;
                                    }
                                    count++;
                                }
                            }

                            if (count == 1) // Single Player mode
                            {
                                Direction = Maths.angle(futurelocation, GameManager.Players[targetOne].Avatar.Location + GameManager.Players[targetOne].Avatar.AnimationFlyWeight.SpriteMiddle);
                            }
                            else if (count == 2) // Two player mode!
                            {
                                float[] distances = new float[] { Maths.distance(futurelocation, GameManager.Players[targetOne].Avatar.Location + GameManager.Players[targetOne].Avatar.AnimationFlyWeight.SpriteMiddle),
                                    Maths.distance(futurelocation, GameManager.Players[targetTwo].Avatar.Location + GameManager.Players[targetTwo].Avatar.AnimationFlyWeight.SpriteMiddle)};

                                // Picks the player at the greater distance from futurelocation,
                                // with ties going to targetOne.
                                if (distances[0] >= distances[1])
                                {
                                    Direction = Maths.angle(futurelocation, GameManager.Players[targetOne].Avatar.Location + GameManager.Players[targetOne].Avatar.AnimationFlyWeight.SpriteMiddle);
                                }
                                else
                                {
                                    Direction = Maths.angle(futurelocation, GameManager.Players[targetTwo].Avatar.Location + GameManager.Players[targetTwo].Avatar.AnimationFlyWeight.SpriteMiddle);
                                }
                            }
                        }

                        untilCharge -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    }
                    else
                    {
                        // First frame after the countdown ends: the boss launches at 20 px per
                        // frame and keeps going until the edge check stops it.
                        if (DirectionSet)
                        {
                            DirectionSet = false;
                            Speed = 20;
                        }
                        
                    }

                    Location += Maths.pointOnACircle(Speed, Direction);
                }
                else if (health > 5)
                {
                    // Defeat effects run only on the first frame below health 26: sound, a 5000 ms
                    // flash and rumble for active players.
                    if (omgHeDead == false)
                    {
                        omgHeDead = true;

                        if(BlowingUpSoundPlaying == false){
                            GameManager._audio.PlaySound("BossDefeat", 0.7f);
                            BlowingUpSoundPlaying = true;
                        }

                        Camera.flash(5000, Color.White, true, true);

                        for (int i = 0; i != GameManager.Players.Count; i++)
                        {
                            if (GameManager.Players[i].Active)
                                GameManager.Players[i].controller.Rumble(.4f,.4f, 5);
                        }
                    }

                    Invulnerable = true;
                    // Health drains 4 per second while invulnerable, so dropping from 25 to 5
                    // takes about 5 seconds, matching the flash length.
                    health -= 4 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                else
                {
                    // Below health 5 the boss removes itself and ends the level.
                    EntityManager.Remove(this);
                    GameManager.EndLevel();
                }
            }
        }
    }
}
