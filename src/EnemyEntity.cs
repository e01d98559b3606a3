/*
 * Drives a single enemy ship: it follows a list of pathing nodes or an AI delegate, takes damage
 * through a family of OnHit overloads, and on death removes itself, emits explosion particles and
 * sound, and may trigger item drops. The constructors seed motion, fade, scale and weapon from the
 * first node and set starting health, score and shield from the sprite name. Each frame Update
 * handles the hover sound, the mothership timer, the hit flicker and missile trail, then runs
 * either Pathing or the AI delegate, and finally counts down the short invulnerability window that
 * damage opens. The static EnemiesKilled count, shared by every enemy, decides in DropItem when an
 * item or level-up item appears.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;


namespace DvS
{
    public class EnemyEntity : Entity
    {
        /// <summary>
        /// Shared by all enemies and raised by most kill paths before DropItem runs. OnHit(float)
        /// never raises it, and OnHit(Player) raises it without calling DropItem.
        /// </summary>
        public static int EnemiesKilled;

        /// <summary>
        /// DropItem drops a normal item when EnemiesKilled is a multiple of this. The Mothership
        /// also uses it as its ScoreValue.
        /// </summary>
        public const int NumberTillDrop = 15;
        /// <summary>
        /// Checked only when the count is not a multiple of NumberTillDrop. For example, 285 is a
        /// multiple of both 15 and 19, so it gives a normal item, not a level-up item.
        /// </summary>
        public const int NumberLevelUpTillDrop = 19;

        /// <summary>
        /// Above .3, Pathing points the ship straight at the next node. At .3 or below, it is the
        /// radian step RotationCalculation turns by on each call.
        /// </summary>
        public float MaxTurnSpeed;

        /// <summary>
        /// Moved between 0 and 1 by Pathing at fadeRate per second. Draw reads the Fade property,
        /// not this field.
        /// </summary>
        public float fade = 1f;
        /// <summary>
        /// Running value for the hit flicker in Update. It falls by 1625 on each flicker frame, and
        /// its remainder modulo 1000 becomes Fade. The float/Player/GameTime overload resets it to
        /// 5000 along with flickerFrames.
        /// </summary>
        public double flickerValue = 5000d;
        /// <summary>
        /// Remaining Update frames of hit flicker. At 1625 per frame, five frames take flickerValue
        /// from 5000 down to -3125.
        /// </summary>
        public int flickerFrames = 5;
        public List<PathingNode> PathingNodes;
        public Spawn Origin;

        /// <summary>
        /// Index of the node being steered toward. It starts at 1, and Pathing advances it or jumps
        /// it to a node's LoopNode. Once it reaches PathingNodes.Count, Update hands control to
        /// aiDelegate if one is set.
        /// </summary>
        public int DestinationNode;

        /// <summary>
        /// Scratch position for the missile trail, 20 pixels left of Location.
        /// </summary>
        public Vector2 tempLocation;
        public Vector2 Destination;
        public bool isDead;
        public bool isFading;

        public bool isHit;

        /// <summary>
        /// Units of fade per second.
        /// </summary>
        public float fadeRate;
        /// <summary>
        /// Seconds since the last node was reached. While it is below waitTime, Pathing undoes each
        /// frame's movement, so the ship holds at the node.
        /// </summary>
        public float timeWaited;
        public float waitTime;
        /// <summary>
        /// Target for Speed, approached at Acceleration per second. A node speed of -1 leaves it
        /// unchanged.
        /// </summary>
        public float DestinationSpeed;

        public float Acceleration;

        bool isShooting;

        /// <summary>
        /// Target scale, approached at scaleChange scale units per second.
        /// </summary>
        public float destScale = 1f;
        public float scaleChange = 100f;

        public EnemyWeapon CurrentWeapon;
        /// <summary>
        /// Buffer of one Color per texel of the sprite texture. Only the node-list constructor
        /// allocates it.
        /// </summary>
        public Color[] TextureData1;
        public bool isMotherShip;

        /// <summary>
        /// Called with this enemy and the GameTime when no path remains, and always for spawn
        /// stealers.
        /// </summary>
        public AIDelegate aiDelegate;

        public bool AiEvent;

        public bool shielded;
        public bool isFlying;
        /// <summary>
        /// Counts hits absorbed while Invulnerable.
        /// </summary>
        public float charges;

        public bool HitByChargeShield;

        public bool LostSomeHealth;

        public bool isCollideable = true;

        public bool isSpawnStealer;
        public SpriteEffects effect;
        /// <summary>
        /// For the Mothership, the seconds left before Update switches it to the FlyDownQuick
        /// routine.
        /// </summary>
        public double TimeBeforeDeath;
        public float maxCharges = 13;
        public int ScoreValue = 1;

        float ItemDropPercentage = 7.5f;
        float LevelUpDropPercentage = 5f;
        /// <summary>
        /// Compared with Maths.random.Next(100) using &lt;=, so draws 0 through 10 pass, which is
        /// 11 of the 100 possible values.
        /// </summary>
        float SpawnStealerPercentageToAppear = 10f;

        /// <summary>
        /// Absorbs damage before health in the damage overloads, and Draw shows Shield while it is
        /// above zero. SetEnemyHealthAndScore sets it to 0 for every sprite it lists.
        /// </summary>
        public float ShieldHealth;
        public AnimationFlyWeight Shield;

        SoundEffect flamethrower;
        SoundEffectInstance fti;

        /// <summary>
        /// Seconds left in the hit cooldown. Both the LostSomeHealth and isHit timers in Update
        /// count it down, but only the LostSomeHealth branch resets it to .2.
        /// </summary>
        float CountDownToWhenYouCanGetHitAgain = .2f;

        public static int SoundRand;

        /// <summary>
        /// Picks one of three explosion sounds at half volume. A draw of 1 or 2 picks Explosion1 or
        /// Explosion2, and any other value picks Explosion3.
        /// </summary>
        public static void PlaySound()
        {
            SoundRand = Maths.RandomBetween(1, 4);
            if (SoundRand == 1)
            {
                GameManager._audio.PlaySound("Explosion1", .5f);
            }
            else if(SoundRand == 2)
            {
                GameManager._audio.PlaySound("Explosion2", .5f);
            }
            else
            {
                GameManager._audio.PlaySound("Explosion3", .5f);
            }
        }


        

        /// <summary>
        /// Copies path, motion, fade and scale state from another enemy. The PathingNodes list is
        /// shared by reference, the animation is duplicated, and a fresh Shield animation is made.
        /// Acceleration is forced to 1. Health, mHealth and ScoreValue are recomputed from the
        /// copied sprite name rather than copied, and CurrentWeapon and aiDelegate are left unset.
        /// </summary>
        public EnemyEntity(EnemyEntity copy)
        {
            MaxTurnSpeed = copy.MaxTurnSpeed;

            PathingNodes = copy.PathingNodes;
            Origin = copy.Origin;
            DestinationNode = copy.DestinationNode;


            this.isDead = copy.isDead;
            this.isFading = copy.isFading;
            this.fadeRate = copy.fadeRate;
            this.timeWaited = copy.timeWaited;
            this.waitTime = copy.waitTime;
            this.fade = copy.fade;

            Location = new Vector2(copy.Location.X, copy.Location.Y);

            Speed = copy.Speed;

            Direction = copy.Direction;
            AnimationFlyWeight = new AnimationFlyWeight(copy.AnimationFlyWeight);
            Shield = new AnimationFlyWeight("Projectile_ChargeShot1");

            Acceleration = 1f;
            scale = copy.scale;
            destScale = copy.destScale;

            DirectionAlign = copy.DirectionAlign;

            health = SetEnemyHealthAndScore(copy.AnimationFlyWeight.SpriteName);
        }

        /// <summary>
        /// Loads the TESLA1 effect and keeps an instance for the looping hover sound. Reached only
        /// through the LWWall case of SetEnemyHealthAndScore.
        /// </summary>
        public void SetHover()
        {
            flamethrower = GameManager._Content.Load<SoundEffect>("Sounds\\TESLA1");
            fti = flamethrower.CreateInstance();
        }

        /// <summary>
        /// Starts the looped hover sound at quarter volume, but only while Hover is below 5 and
        /// this instance is stopped. Hover is raised only the first time the instance is set to
        /// loop, so restarting the same instance does not count again. Does nothing if SetHover was
        /// never called.
        /// </summary>
        public void PlayHover()
        {
            if (fti != null)
            {
                if (Hover < 5 && fti.State == SoundState.Stopped)
                {
                    fti.Volume = .25f;
                    if (fti.IsLooped == false)
                    {
                        fti.IsLooped = true;
                        Hover++;
                    }
                    fti.Play();
                }
            }
        }

        /// <summary>
        /// Lowers Hover only when it actually stops a playing instance.
        /// </summary>
        public void StopHover()
        {
            if (fti != null && fti.State == SoundState.Playing)
            {
                fti.Stop();

                Hover--;
            }
        }

        /// <summary>
        /// Builds a plain Spaceship that follows the given nodes with the Normal weapon. At least
        /// two nodes are required because node 1 sets the starting heading.
        /// </summary>
        public EnemyEntity(List<PathingNode> pathingNodes)
        {
            if (pathingNodes.Count < 2)
                throw new Exception("PathingNode list is incomplete or corrupt.");

            PathingNodes = pathingNodes;
            scale = PathingNodes[0].Size;
            destScale = scale;

            AnimationFlyWeight = new AnimationFlyWeight("Spaceship");
            Shield = new AnimationFlyWeight("Projectile_ChargeShot1");

            // Location is the sprite's top-left corner, so subtracting the scaled SpriteMiddle
            // puts the sprite's centre on node 0.
            Location = pathingNodes[0].Location - AnimationFlyWeight.SpriteMiddle * scale;
            Speed = pathingNodes[0].Speed;
            MaxTurnSpeed = pathingNodes[0].turnSpeed;
            DestinationNode = 1;
            // AngleToTarget returns degrees; multiplying by .017453292 (pi/180) converts to
            // radians. For example, 90 degrees becomes about 1.5708.
            Direction = AngleToTarget(pathingNodes[0].Location, pathingNodes[1].Location) * .017453292f;

            timeWaited = 0;
            waitTime = PathingNodes[0].Wait;
            isFading = PathingNodes[0].fade;
            fadeRate = PathingNodes[0].fadeRate;

            health = SetEnemyHealthAndScore(AnimationFlyWeight.SpriteName);
            CurrentWeapon = EnemyWeapon.GetWeapon(this, WeaponIndex.Normal);

            TextureData1 = new Color[GameManager._Sprites[AnimationFlyWeight.SpriteName].Texture.Width * GameManager._Sprites[AnimationFlyWeight.SpriteName].Texture.Height];
        }
        /// <summary>
        /// Builds an enemy from a spawn definition. If the adjusted path is empty, every field
        /// except the field initialisers is left at its default, including a null animation. Index
        /// 1 is read below; the lead-in node that getAdjustedPath puts first gives any other path
        /// at least two nodes.
        /// </summary>
        public EnemyEntity(Spawn origin)
        {
            if (origin.getAdjustedPath().Count > 0)
            {
                Origin = origin;
                PathingNodes = Origin.getAdjustedPath();
                scale = PathingNodes[0].Size;
                destScale = scale;
                AnimationFlyWeight = new AnimationFlyWeight(origin.EnemySprite);
                Shield = new AnimationFlyWeight("Projectile_ChargeShot1");

                // Puts the scaled sprite centre on the first node, as in the node-list
                // constructor.
                Location = PathingNodes[0].Location - AnimationFlyWeight.SpriteMiddle * scale;
                Speed = PathingNodes[0].Speed;
                MaxTurnSpeed = PathingNodes[0].turnSpeed;
                DestinationNode = 1;
                Direction = AngleToTarget(PathingNodes[0].Location, PathingNodes[1].Location) * .017453292f;
                timeWaited = 0;
                waitTime = PathingNodes[0].Wait;
                isFading = PathingNodes[0].fade;
                fadeRate = PathingNodes[0].fadeRate;

                CurrentWeapon = EnemyWeapon.GetWeapon(this, origin.EnemyWeapon);

                // The spawn's aiType selects the routine that runs once the path is used up.
                aiDelegate = AI.AIRoutines[origin.aiType];

                DirectionAlign = origin.AlignWithDirection;

                Invulnerable = PathingNodes[0].Invulnerable;
                Collidable = PathingNodes[0].Collidable;
                health = SetEnemyHealthAndScore(origin.EnemySprite);

                AnimationFlyWeight.gotoAnim("Fly", false);
            }
        }

        /// <summary>
        /// Returns the starting health for a sprite name and, as a side effect, sets mHealth,
        /// ScoreValue and ShieldHealth. An unlisted name returns 1 and leaves those fields as they
        /// were. LWWall health grows with the first player's weapon level, so level 3 gives 7, and
        /// it also prepares the hover sound. Mothership also marks isMotherShip and arms a 25
        /// second timer.
        /// </summary>
        private float SetEnemyHealthAndScore(string EnemySpriteName)
        {
            float hp = 1; 
            switch (EnemySpriteName)
            {
                case "Spaceship":
                    hp = 1;
                    mHealth = 1;
                    ScoreValue = 1;
                    ShieldHealth = 0;
                    break;
                case "DoubleShot":
                    hp = 2;
                    mHealth = 2;
                    ScoreValue = 3;
                    ShieldHealth = 0;
                    break;
                case "SingleShot":
                    hp = 2;
                    mHealth = 2;
                    ScoreValue = 2;
                    ShieldHealth = 0;
                    break;
                case "TripleShot":
                    hp = 3;
                    mHealth = 3;
                    ScoreValue = 5;
                    ShieldHealth = 0;
                    break;
                case "Hooker":
                    hp = 5;
                    mHealth = 5;
                    ScoreValue = 5;
                    ShieldHealth = 0;
                    break;
                case "Looper":
                    hp = 2;
                    mHealth = 2;
                    ScoreValue = 2;
                    ShieldHealth = 0;
                    break;
                case "Missile":
                    hp = .3f;
                    mHealth = .3f;
                    ScoreValue = 1;
                    ShieldHealth = 0;
                    break;
                case "LWWall":
                    hp = 4f + GameManager.Players[0].WeaponLevel;
                    mHealth = 4f + GameManager.Players[0].WeaponLevel;
                    ScoreValue = 5;
                    ShieldHealth = 0;
                    SetHover();
                    break;
                case "Trapper":
                    hp = .1f;
                    mHealth = .1f;
                    ScoreValue = 1;
                    ShieldHealth = 0;
                    break;
                case "Mothership":
                    hp = 20f;
                    mHealth = 20f;
                    ScoreValue = NumberTillDrop;
                    ShieldHealth = 0;
                    isMotherShip = true;
                    TimeBeforeDeath = 25;
                    break;
                case "Dozer":
                    hp = 3f;
                    mHealth = 3f;
                    ScoreValue = 10;
                    ShieldHealth = 0;
                    break;
                case "Turret":
                    hp = 2f;
                    mHealth = 2f;
                    ScoreValue = 5;
                    ShieldHealth = 0;
                    break;
                case "TriLaserLanvoro":
                    hp = 200000f;
                    mHealth = 200000f;
                    ScoreValue = 50;
                    ShieldHealth = 0;
                    break;
            }

            return hp;
        }
        /// <summary>
        /// Bare enemy with only a Spaceship animation and no path. DropItem uses it for spawn
        /// stealers, which run on aiDelegate alone.
        /// </summary>
        public EnemyEntity()
        {
            AnimationFlyWeight = new AnimationFlyWeight("Spaceship");
        }

        /// <summary>
        /// The tint keeps red at 255 and scales green and blue by Fade, so a lower Fade draws a
        /// redder sprite. For example, Fade .375 gives (255, 95, 95, 255). Aligned sprites are
        /// rotated by Direction plus 3pi/2 radians. The shield is drawn at a third of the ship's
        /// scale with alpha 10.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (DirectionAlign == false)
            {
                AnimationFlyWeight.Draw(gameTime, Location, effect, 1, new Color(255, (int)(255 * Fade), (int)(255 * Fade), 255), scale);
            }
            else
            {
                AnimationFlyWeight.DrawRotated(gameTime, Location, effect, 1, new Color(255, (int)(255 * Fade), (int)(255 * Fade), 255), scale, Direction + 4.7123889804f);
            }

            if (ShieldHealth > 0)
            {
                Shield.Draw(gameTime, Location - AnimationFlyWeight.SpriteMiddle, effect, 1, new Color(255, (int)(255 * Fade), (int)(255 * Fade), 10), scale / 3);
            }

            if (CurrentWeapon != null)
                CurrentWeapon.Draw(gameTime);
        }

        /// <summary>
        /// Only this overload checks the global pause; the others fire unconditionally.
        /// </summary>
        public virtual void Fire()
        {
            if (!EntityManager.pause)
            {
                CurrentWeapon.Fire();
            }
        }

        public virtual void Fire(float dir)
        {
            CurrentWeapon.Fire(dir);
        }

        public virtual void Fire(Player target)
        {
            CurrentWeapon.Fire(target);
        }

        public virtual void Fire(float dir, GameTime gameTime)
        {
            CurrentWeapon.Fire(dir, gameTime);
        }

        /// <summary>
        /// Advances one frame along the node path. It eases Speed and fade, steers toward the
        /// destination node, and on arrival adopts that node's settings and moves on with the
        /// leftover distance. It then eases scale and updates the weapon. If the ship is still
        /// waiting at a node, the position and heading changes from this call are undone.
        /// </summary>
        public virtual void Pathing(GameTime gameTime)
        {
            Vector2 old_location = Location;
            float old_direction = Direction;

            // Speed steps toward DestinationSpeed by Acceleration times the frame time, snapping
            // when within one step. For example, Speed 4, target 6, Acceleration 2 and a .016 s
            // frame give 4.032.
            if (DestinationSpeed != Speed)
            {
                if (Math.Abs(Speed - DestinationSpeed) <= Acceleration * (float)gameTime.ElapsedGameTime.TotalSeconds)
                {
                    Speed = DestinationSpeed;
                }
                else if (Speed > DestinationSpeed)
                {
                    Speed -= Acceleration * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                else
                {
                    Speed += Acceleration * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
            }

            if (isFading)
            {
                fade -= fadeRate * (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (fade < 0)
                {
                    fade = 0;
                }
            }
            else
            {
                fade += fadeRate * (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (fade > 1)
                {
                    fade = 1;
                }
            }

            timeWaited += (float)gameTime.ElapsedGameTime.TotalSeconds;

            AnimationFlyWeight.Update(gameTime, 1);


            
            // Removal does not return, so the rest of this frame's pathing still runs.
            if (this.health <= 0)
            {
                EntityManager.Remove(this);
            }

            float angle;
            // The fast branch aims the scaled sprite centre straight at the node. The slow branch
            // gets a degree bearing from AngleToTarget and lets RotationCalculation turn by at
            // most MaxTurnSpeed.
            if (PathingNodes.Count > DestinationNode)
            {
                if (MaxTurnSpeed > .3f)
                {
                    Direction = Maths.angle(Location + AnimationFlyWeight.SpriteMiddle * scale, PathingNodes[DestinationNode].Location);
                }
                else
                {
                    angle = AngleToTarget(Location, PathingNodes[DestinationNode].Location - AnimationFlyWeight.SpriteMiddle * scale);

                    Direction = RotationCalculation(angle, Direction);
                }
            }

            // Arrival is checked only on paths longer than two nodes. On a two-node path, or after
            // the last node, the ship keeps moving straight along Direction.
            if (PathingNodes.Count > DestinationNode && PathingNodes.Count > 2)
            {
                float distance = Maths.distance(Location + AnimationFlyWeight.SpriteMiddle * scale, PathingNodes[DestinationNode].Location);
                // Speed is a distance per call, not per second. If the node is within this frame's
                // step, the ship moves exactly onto it. For example, with Speed 5 and distance 3,
                // it moves 3 to the node and the remaining 2 along the new heading below.
                if (distance <= Speed)
                {
                    Location += Maths.pointOnACircle(distance, Direction);
                    // A node speed of -1 keeps the current target speed.
                    if (PathingNodes[DestinationNode].Speed != -1)
                    {
                        DestinationSpeed = PathingNodes[DestinationNode].Speed;
                    }
                    MaxTurnSpeed = PathingNodes[DestinationNode].turnSpeed;
                    timeWaited = 0;
                    waitTime = PathingNodes[DestinationNode].Wait;
                    isFading = PathingNodes[DestinationNode].fade;
                    fadeRate = PathingNodes[DestinationNode].fadeRate;

                    Acceleration = PathingNodes[DestinationNode].Acceleration;

                    Collidable = PathingNodes[DestinationNode].Collidable;
                    Invulnerable = PathingNodes[DestinationNode].Invulnerable;
                    destScale = PathingNodes[DestinationNode].Size;
                    scaleChange = PathingNodes[DestinationNode].SizeChange;
                    if (CurrentWeapon != null && PathingNodes[DestinationNode].Firing)
                    {
                        Fire();
                    }

                    // A looping node jumps back to its LoopNode index; otherwise the path moves to
                    // the next index.
                    if (PathingNodes[DestinationNode].LoopPath)
                    {
                        DestinationNode = PathingNodes[DestinationNode].LoopNode;
                    }
                    else
                    {
                        DestinationNode++;
                    }

                    if (PathingNodes.Count > DestinationNode)
                    {
                        if (MaxTurnSpeed > .3f)
                        {
                            Direction = Maths.angle(Location + AnimationFlyWeight.SpriteMiddle * scale, PathingNodes[DestinationNode].Location);
                        }
                        else
                        {
                            angle = AngleToTarget(Location, PathingNodes[DestinationNode].Location - AnimationFlyWeight.SpriteMiddle * scale);

                            Direction = RotationCalculation(angle, Direction);
                        }
                    }
                    // Spends the part of this frame's Speed left after reaching the node.
                    Location += Maths.pointOnACircle(Speed - distance, Direction);
                }
                else
                {
                    Location += Maths.pointOnACircle(Speed, Direction);
                }
            }
            else
            {
                Location += Maths.pointOnACircle(Speed, Direction);
            }

            // Scale eases toward destScale by scaleChange per second. Location is shifted by
            // SpriteMiddle times the same step so the sprite grows or shrinks about its centre.
            // For example, scale 1, destScale 2, scaleChange 1 and a .5 s frame move Location back
            // by half of SpriteMiddle and set scale to 1.5.
            if (Math.Abs(scale - destScale) < scaleChange * (float)gameTime.ElapsedGameTime.TotalSeconds)
            {
                scale = destScale;
            }
            else
            {
                if (scale < destScale)
                {

                    Location -= AnimationFlyWeight.SpriteMiddle * (scale + scaleChange * (float)gameTime.ElapsedGameTime.TotalSeconds - scale);
                    scale += scaleChange * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                else
                {
                    Location += AnimationFlyWeight.SpriteMiddle * (scale + scaleChange * (float)gameTime.ElapsedGameTime.TotalSeconds - scale);
                    scale -= scaleChange * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

            }

            if (CurrentWeapon != null)
            {
                CurrentWeapon.Update(gameTime);
            }

            // Because timeWaited resets on each arrival, the ship holds at every node for that
            // node's Wait seconds. The speed, fade, scale and weapon updates from this call are
            // kept.
            if (timeWaited < waitTime)
            {
                Location = old_location;
                Direction = old_direction;
            }
        }
        /// <summary>
        /// Kills outright unless Invulnerable, in which case it only adds a charge. It counts the
        /// kill and checks for drops but awards no score and does not check isDead.
        /// </summary>
        public virtual void OnHit(GameTime gametime)
        {
            if (fti != null)
            {
                fti.Stop();
            }
            if (Invulnerable == true)
            {
                charges++;
                return;
            }
            EntityManager.Remove(this);
            EnemiesKilled++;
            DropItem(gametime);
            Die();
            PlaySound();

        }
        /// <summary>
        /// Runs the removal and death effects on every call. The kill count and a score of 1 are
        /// added only the first time, since isDead is set here. It makes no drop check.
        /// </summary>
        public override void OnHit(Player player)
        {
            if (fti != null)
            {
                fti.Stop();
            }
            if (Invulnerable == true)
            {
                charges++;
                return;
            }
            EntityManager.Remove(this);
            Die();
            if (!isDead)
            {
                EnemiesKilled++;
                player.IncreaseScore(1);
                isDead = true;
                PlaySound();
            }
        }
        /// <summary>
        /// Only removes the enemy when the flag is true. It does not count a kill, check drops or
        /// play death effects.
        /// </summary>
        public override void OnHit(bool ForItemGetter)
        {
            if (fti != null)
            {
                fti.Stop();
            }
            if (ForItemGetter == true)
            {
                EntityManager.Remove(this);
            }
        }
        public override void OnHit()
        {
            if(fti != null)
            {
                fti.Stop();
            }
        }
        /// <summary>
        /// Shared death effects: explosion and smoke particles at Location plus the unscaled
        /// SpriteMiddle, the weapon unequipped, and the Enemy_Ship sound stopped.
        /// </summary>
        private void Die()
        {
            GameManager.EnemyExplosion_ParticleSystem.AddParticles(Location + AnimationFlyWeight.SpriteMiddle);
            GameManager.EnemySmoke_ParticleSystem.AddParticles(Location + AnimationFlyWeight.SpriteMiddle);
            if (fti != null)
            {
                fti.Stop();
            }
            if (CurrentWeapon != null)
                CurrentWeapon.Unequip();
            GameManager._audio.StopSound("Enemy_Ship");
        }

        /// <summary>
        /// Deals damage without a death check; Pathing removes an entity whose health is at or
        /// below zero. A shield absorbs the whole hit with no overflow into health: a shield of .5
        /// hit for 2 ends at -1.5 and health is unchanged. A hit on health starts the .2 s
        /// invulnerability that Update clears.
        /// </summary>
        public void OnHit(float GotHitButDidntDieButLostSomeHealth, bool Kirby)
        {
            if (fti != null)
            {
                fti.Stop();
            }
            if (Invulnerable == false)
            {
                if (ShieldHealth > 0)
                {
                    ShieldHealth -= GotHitButDidntDieButLostSomeHealth;
                    return;
                }
                health -= GotHitButDidntDieButLostSomeHealth;
                GameManager._audio.PlaySound("EnemyHit", .5f);
                Invulnerable = true;
                LostSomeHealth = true;
            }
        }

        /// <summary>
        /// Ignores Invulnerable. Damage goes to the shield if it is above zero, otherwise to
        /// health. Reaching zero health removes the enemy with effects and sound, but counts no
        /// kill, makes no drop check and gives no score.
        /// </summary>
        public override void OnHit(float hp)
        {
            if (fti != null)
            {
                fti.Stop();
            }
            if (ShieldHealth > 0)
            {
                ShieldHealth -= hp;
            }
            else
            {
                health -= hp;
            }
            if (health <= 0)
            {
                isDead = true;
                EntityManager.Remove(this);
                Die();
                PlaySound();
                GameManager._audio.PlaySound("EnemyHit", .5f);
            }
        }

        /// <summary>
        /// Called after EnemiesKilled has been raised, so the count includes this kill. A normal
        /// item takes precedence over a level-up item. Either drop may also spawn a stealer at
        /// (640, -100) running the FlyToClosestSomethingAndPullItAway routine.
        /// </summary>
        public void DropItem(GameTime gametime)
        {
            int rand = Maths.random.Next(100);
            if (EnemiesKilled % NumberTillDrop == 0)
            {
                ItemEntity @entity = new ItemEntity(Location, gametime);
                EntityManager.AddItemEntity(@entity);
                int RandomNumberToSeeIfWeSpawnStealerWillAppear = Maths.random.Next(100);
                if (RandomNumberToSeeIfWeSpawnStealerWillAppear <= SpawnStealerPercentageToAppear)
                {
                    EnemyEntity Stealer = new EnemyEntity();
                    Stealer.Location.X = 640;
                    Stealer.Location.Y = -100;
                    Stealer.aiDelegate = AI.AIRoutines[AIType.FlyToClosestSomethingAndPullItAway];
                    Stealer.isSpawnStealer = true;
                    EntityManager.AddEnemyEntity(Stealer, true);
                }
            }
            else if (EnemiesKilled % NumberLevelUpTillDrop == 0)
            {
                ItemEntity @entity = new ItemEntity(Location, gametime, true);
                EntityManager.AddItemEntity(@entity);
                int RandomNumberToSeeIfWeSpawnStealerWillAppear = Maths.random.Next(100);
                if (RandomNumberToSeeIfWeSpawnStealerWillAppear <= SpawnStealerPercentageToAppear)
                {
                    EnemyEntity Stealer = new EnemyEntity();
                    Stealer.Location.X = 640;
                    Stealer.Location.Y = -100;
                    Stealer.aiDelegate = AI.AIRoutines[AIType.FlyToClosestSomethingAndPullItAway];
                    Stealer.isSpawnStealer = true;
                    EntityManager.AddEnemyEntity(Stealer, true);
                }
            }
        }

        /// <summary>
        /// At zero health or below, the removal, kill count, drop check and effects always run.
        /// ScoreValue is awarded only when a player is given and the enemy was not already dead.
        /// </summary>
        private void CheckIfDead(GameTime gametime, Player player)
        {
            if (health <= 0)
            {
                EntityManager.Remove(this);
                EnemiesKilled++;
                DropItem(gametime);
                Die();
                if (!isDead && player != null)
                {
                    player.IncreaseScore(ScoreValue);
                    isDead = true;
                    PlaySound();
                }
            }
        }

        /// <summary>
        /// Main damage path, blocked while Invulnerable or already dead. A shield absorbs the hit
        /// with no overflow. Otherwise health falls, the .2 s invulnerability starts, death is
        /// checked, and the five-frame flicker restarts. For example, a 3 health ship hit for 1
        /// drops to 2 and flickers.
        /// </summary>
        public override void OnHit(float _health, Player player, GameTime gametime)
        {
            if (fti != null)
            {
                fti.Stop();
            }
            if (Invulnerable == false && isDead == false)
            {
                if (ShieldHealth > 0)
                {
                    ShieldHealth -= _health;
                    return;
                }
                health -= _health;
                LostSomeHealth = true;
                Invulnerable = true;
                CheckIfDead(gametime, player);
                flickerFrames = 5;
                flickerValue = 5000d;
                GameManager._audio.PlaySound("EnemyHit", .5f);
            }
        }

        /// <summary>
        /// Instant kill worth 1 point when the enemy is hittable. An invulnerable or already dead
        /// enemy only gains a charge.
        /// </summary>
        public override void OnHit(GameTime gametime, Player player)
        {
            if (fti != null)
            {
                fti.Stop();
            }
            if (Invulnerable == false && isDead == false)
            {
                EntityManager.Remove(this);
                EnemiesKilled++;
                DropItem(gametime);
                Die();
                if (!isDead && player != null)
                {
                    player.IncreaseScore(1);
                    isDead = true;
                    PlaySound();
                }
            }
            else
            {
                charges++;
                return;
            }
        }

        /// <summary>
        /// Each scored kill adds to the player's black hole counter, and the fifth spawns a black
        /// hole at enemyposition and resets the count. A hit absorbed by Invulnerable only adds a
        /// charge.
        /// </summary>
        public override void OnHit(GameTime gametime, Player player, Vector2 enemyposition)
        {
            if (fti != null)
            {
                fti.Stop();
            }
            if (Invulnerable == true)
            {
                charges++;
                return;
            }
            else if (isDead == false)
            {
                EntityManager.Remove(this);
                EnemiesKilled++;
                DropItem(gametime);
                Die();
            }

            // An enemy that was already dead before this call skips all of this, so the black hole
            // counter is not raised twice.
            if (!isDead)
            {
                player.IncreaseScore(1);
                player.BlackHoleCount++;
                isDead = true;
                PlaySound();
                if (player.BlackHoleCount >= 5)
                {
                    Projectile_BlackHole BlackHole = new Projectile_BlackHole(player, enemyposition, 0, 0);
                    EntityManager.AddProjectileEntity(BlackHole);
                    player.BlackHoleCount = 0;

                }

            }
        }
        public override void Update(GameTime gameTime)
        {
            bool pathed = false;
            // Keeps the hover loop running for walls each frame; PlayHover does nothing while the
            // sound is already playing.
            if (AnimationFlyWeight.SpriteName == "LWWall")
            {
                PlayHover();
            }

            // When the timer runs out the AI is swapped, but Update uses the AI only once the path
            // is used up or absent.
            if (isMotherShip)
            {
                if (TimeBeforeDeath > 0)
                {
                    TimeBeforeDeath -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                else
                {
                    aiDelegate = AI.AIRoutines[AIType.FlyDownQuick];
                    isMotherShip = false;
                }
            }
            // Flicker while damaged and frames remain. For example, flickerValue goes from 5000 to
            // 3375, giving Fade .375, then to 1750, giving Fade .75.
            if (health != mHealth && flickerFrames > 0)
            {
                flickerValue -= 1625d;
                Fade = (float)flickerValue % 1000 / 1000;
                flickerFrames--;
            }
            else
            {
                Fade = 1;
            }

            if (AnimationFlyWeight.SpriteName == "Missile")
            {
                tempLocation = Location;
                tempLocation.X -= 20;
                GameManager.Meteor_ParticleSystem.AddParticles(tempLocation);
                GameManager.MeteorSmoke_ParticleSystem.AddParticles(tempLocation);
            }

            // Spawn stealers have no path and rely on aiDelegate being set, as DropItem does.
            if (!isSpawnStealer)
            {
                if (PathingNodes != null)
                {
                    // The path comes first. With no AI routine, Pathing keeps running after the
                    // last node and the ship flies straight on.
                    if (aiDelegate == null || DestinationNode < PathingNodes.Count)
                    {
                        Pathing(gameTime);
                        pathed = true;
                    }
                    else if (aiDelegate != null)
                        aiDelegate.Invoke(this, gameTime);
                }
                else if (aiDelegate != null)
                    aiDelegate.Invoke(this, gameTime);
                else
                    Location += Maths.pointOnACircle(Speed, Direction);

                // Pathing updates the weapon itself.
                if (CurrentWeapon != null && !pathed)
                    CurrentWeapon.Update(gameTime);
            }
            else
            {
                aiDelegate.Invoke(this, gameTime);
            }
            // Ends the invulnerability that a damaging hit sets, .2 s after the hit.
            if (LostSomeHealth == true)
            {
                if (CountDownToWhenYouCanGetHitAgain > 0)
                {
                    CountDownToWhenYouCanGetHitAgain -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                if (CountDownToWhenYouCanGetHitAgain <= 0)
                {
                    Invulnerable = false;
                    LostSomeHealth = false;
                    CountDownToWhenYouCanGetHitAgain = .2f;
                }
            }
            // Shares the countdown with the block above but does not reset it, so it clears isHit
            // once the shared value is at or below zero.
            if (isHit == true)
            {
                if (CountDownToWhenYouCanGetHitAgain > 0)
                {
                    CountDownToWhenYouCanGetHitAgain -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                if (CountDownToWhenYouCanGetHitAgain <= 0)
                {
                    isHit = false;
                }
            }
        }

        /// <summary>
        /// Takes the target bearing in degrees and the current direction in radians, and returns
        /// radians. Within 1.8 degrees it snaps to the target. Otherwise it turns by MaxTurnSpeed
        /// the shorter way round. Wrapping sets the direction to exactly 2pi or 0 rather than
        /// carrying the excess. For example, direction .5 rad (about 28.6 degrees) toward 350
        /// degrees differs by over 180, so it turns down to .4 with a MaxTurnSpeed of .1.
        /// </summary>
        public float RotationCalculation(float angleToTarget, float direction)
        {
            double tempAngle = direction * (180.0 / Math.PI);
            if(tempAngle != angleToTarget)
            {
                if(Math.Abs(tempAngle - angleToTarget) < 1.8)
                {
                    direction = (float)((angleToTarget) * (Math.PI / 180));
                }
                else if(angleToTarget < tempAngle && (Math.Abs(angleToTarget - tempAngle) < 180) || (angleToTarget > tempAngle && (Math.Abs(angleToTarget - tempAngle) > 180)))
                {
                    direction -= MaxTurnSpeed;
                    if(direction < 0)
                    {
                        direction = 6.28318530f;
                    }
                }
                else
                {
                    direction += MaxTurnSpeed;
                    if(direction > (2 * Math.PI))
                    {
                        direction = 0;
                    }
                }
            }
            return direction;
        }

        /// <summary>
        /// Returns the bearing from entity to target in degrees from 0 to 360 with screen y
        /// pointing down. The reference angle from atan of |dy|/|dx| is mapped by quadrant:
        /// right-below gives res, left-below 180 - res, left-above 180 + res, right-above 360 -
        /// res. For example, (0,0) to (10,-10) gives res 45, so the result is 315. A target
        /// straight below has dx 0, so tan is infinite, res is 90, and the result is 90.
        /// </summary>
        private float AngleToTarget(Vector2 entity, Vector2 target)
        {
            
            double opposite = Math.Abs(target.Y - entity.Y);
            double adjacent = Math.Abs(target.X - entity.X);

            double tan = (opposite / adjacent);

            double res = Math.Atan(tan) * (180.0 / Math.PI);

            double calcularoos = res;
            if (entity.X >= target.X && entity.Y >= target.Y)
            {
                calcularoos = res + 180;
                return (float)calcularoos;
            }
            else if (entity.X <= target.X && entity.Y >= target.Y)
            {
                calcularoos = 90f - res;
                calcularoos = calcularoos + 270f;
                return (float)calcularoos;
            }
            else if (entity.X <= target.X && entity.Y <= target.Y)
            {
                return (float)calcularoos;
            }
            else if (entity.X >= target.X && entity.Y <= target.Y)
            {
                calcularoos = 90f - res;
                calcularoos = calcularoos + 90;
                return (float)calcularoos;
            }
            else
            {
                return (float)calcularoos;
            }
        }
    }

}
