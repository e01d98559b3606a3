/*
 * Models one vertically scrolling background layer whose position is a function of elapsed
 * milliseconds. A Repeat of -1 gives an endlessly tiled strip that is always active; a Repeat of 0
 * or more gives Repeat + 1 stacked copies that scroll across a 720-pixel-high screen and then end.
 * UpdateTimeInfo derives the active window from sprite height, Scale and Speed, and ActiveAtTime
 * sets the Active flag that Draw reads. JumpToTime places the layer for any time, Update advances
 * it frame by frame, and CompareTo orders layers by startTime for the sorted lists Level keeps.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;


namespace DvS
{
    public class Parralax : IComparable<Parralax>
    {
        public AnimationFlyWeight AnimationFlyWeight;
        public string SpriteName;
        public Vector2 Location;
        public float Depth;
        /// <summary>
        /// Pixels per second: Update moves Location by Speed times the frame's seconds, and the
        /// timing formulas divide by Speed and multiply by 1000 to get milliseconds.
        /// </summary>
        public float Speed;
        /// <summary>
        /// -1 means endless tiling; otherwise this is the number of extra copies after the first.
        /// </summary>
        public int Repeat;
        /// <summary>
        /// Counts down in Update as copies leave the screen; -2 marks a finished layer.
        /// </summary>
        public int RepeatsRemaining;
        /// <summary>
        /// Level time in milliseconds at which the layer begins; totalTime is the active span after
        /// it, also in milliseconds.
        /// </summary>
        public float startTime;
        public float totalTime;
        public float Spacing;
        public float yOffset;
        public float rotation;
        public bool Active = false;


        public float SelfScrollTime
        {
            get
            {
                // Milliseconds for the layer to move one scaled sprite height: height 256, Scale 1
                // and Speed 100 give 2560.
                return this.AnimationFlyWeight.Dimensions.Y * this.Scale / this.Speed * 1000;
            }
        }

        public float RotatedHeight
        {
            get
            {
                return Maths.RotatedRectangleHeight(this.AnimationFlyWeight.Dimensions, this.rotation);
            }
        }

        /// <summary>
        /// Ascending by startTime, so List.Sort puts the earliest layer first.
        /// </summary>
        public int CompareTo(Parralax Other)
        {
            if (this.startTime > Other.startTime)
            {
                return 1;
            }
            if (this.startTime == Other.startTime)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }


        /// <summary>
        /// Field initializers run before any constructor body, so constructors that read Scale see
        /// 1 unless they have set it first.
        /// </summary>
        public float Scale = 1f;

        /// <summary>
        /// Starts finite layers one scaled sprite height above the screen top so they scroll in
        /// from above. UpdateTimeInfo runs before Spacing is set, but it does not use Spacing.
        /// </summary>
        public Parralax(string name, float depth, int repeat, float elapsed)
        {
            this.Depth = depth;
            this.Speed = 100;
            this.Repeat = repeat;
            AnimationFlyWeight = new AnimationFlyWeight(name);

            this.startTime = elapsed;
            UpdateTimeInfo();
            this.SpriteName = name;
            this.Spacing = 100;
            if (this.Repeat != -1)
            {
                this.Location.Y = this.AnimationFlyWeight.Dimensions.Y * -1f * this.Scale;
            }
            this.RepeatsRemaining = this.Repeat;
        }

        /// <summary>
        /// Sets only the sprite; Speed, Depth, timing and Location keep their default values until
        /// set elsewhere. RuntimeInit rebuilds the sprite and timing from the stored fields.
        /// </summary>
        public Parralax(string name)
        {
            this.AnimationFlyWeight = new AnimationFlyWeight(name);
            this.SpriteName = name;
        }

        /// <summary>
        /// Location.Y is not copied; JumpToTime sets it for the layer's own start time. Scale and
        /// rotation are copied only after UpdateTimeInfo and JumpToTime run, so both calls see
        /// Scale still at 1.
        /// </summary>
        public Parralax(Parralax copy)
        {
            this.Depth = copy.Depth;
            this.Speed = copy.Speed;
            this.Repeat = copy.Repeat;
            AnimationFlyWeight = new AnimationFlyWeight(copy.AnimationFlyWeight.SpriteName);
            this.startTime = copy.startTime;
            UpdateTimeInfo();
            this.SpriteName = copy.SpriteName;
            this.Spacing = copy.Spacing;
            this.JumpToTime(this.startTime);
            this.Scale = copy.Scale;
            rotation = copy.rotation;
            this.RepeatsRemaining = this.Repeat;
            this.Location.X = copy.Location.X;
        }

        /// <summary>
        /// A single pass (Repeat 0) of the starfield sprite at Speed 200, starting at time 0.
        /// </summary>
        public Parralax()
        {
            this.AnimationFlyWeight = new AnimationFlyWeight("Parallax_Starfield");
            this.SpriteName = "Parallax_Starfield";
            this.Depth = .2f;
            this.Speed = 200f;
            this.Repeat = 0;
            this.startTime = 0;
            UpdateTimeInfo();
            this.Spacing = 0;
            if (this.Repeat != -1)
            {
                this.Location.Y = -1f * this.AnimationFlyWeight.Dimensions.Y * this.Scale;
            }
            this.RepeatsRemaining = this.Repeat;
        }

        /// <summary>
        /// totalTime is not recomputed here; ActiveAtTime and PastActiveTime recompute it on each
        /// call.
        /// </summary>
        public void SetSpriteName(string name)
        {
            this.SpriteName = name;
            this.AnimationFlyWeight = new AnimationFlyWeight(name);
        }

        public string GetSpriteName()
        {
            return this.SpriteName;
        }

        public void RuntimeInit()
        {
            this.AnimationFlyWeight = new AnimationFlyWeight(this.SpriteName);
            this.UpdateTimeInfo();
            JumpToTime(this.startTime);
            //new sprite -> new timing info
        }

        /// <summary>
        /// Finite layers stay active for the time to cross the 720-pixel screen plus one
        /// sprite-height pass per copy. Example: height 256, Scale 1, Speed 100 and Repeat 0 give
        /// 7200 + 2560 = 9760 ms. Spacing is not included, and for Repeat -1 totalTime is left
        /// unchanged.
        /// </summary>
        public void UpdateTimeInfo()
        {
            //update TotalTime
            if (Repeat >= 0)
            {
                float timeOfRepeatedPass = (this.AnimationFlyWeight.Dimensions.Y * Scale) / Speed * 1000;
                float timeOffscreen = (720) / Speed * 1000;
                totalTime = (timeOffscreen + timeOfRepeatedPass*(Repeat+1));
            }
        }

        public virtual void Update(GameTime gameTime)
        {
            // Moves Location by Speed times the frame's seconds along angle π/2, the direction the
            // Y checks below treat as downward.
            Location += Maths.pointOnACircle(this.Speed * ((float)gameTime.ElapsedGameTime.TotalSeconds), (float)(Math.PI / 2));

            if (this.Repeat == -1)
            {
                // Endless layers wrap back by one pitch (scaled height plus Spacing) once past it.
                // This keeps Y within the first pitch, so the fixed set of copies in Draw covers
                // the screen.
                if (this.Location.Y > this.AnimationFlyWeight.Dimensions.Y * this.Scale + this.Spacing)
                {
                    this.Location.Y -= this.AnimationFlyWeight.Dimensions.Y * this.Scale + this.Spacing;        
                }
            }
            else if (this.Location.Y - Spacing > 720)
            {
                // When the lead copy of a finite layer, less Spacing, passes the 720-pixel screen
                // bottom, it shifts up one pitch and spends a repeat. With none left, the layer is
                // marked inactive.
                this.Location.Y -= (this.AnimationFlyWeight.Dimensions.Y * this.Scale + this.Spacing);
                if (this.RepeatsRemaining > 0)
                {
                    this.RepeatsRemaining--;
                }
                else
                {
                    this.RepeatsRemaining = -2;
                    this.Active = false;
                }

            }
        }

        public bool ActiveAtTime(float t)
        {
            UpdateTimeInfo();
            // Endless layers count as active at any time, even before startTime. Finite layers are
            // active in the closed window from startTime to startTime + totalTime. The result is
            // also stored in Active, which Draw checks.
            if (((t - this.startTime >= 0) && (this.startTime + totalTime) >= t) || this.Repeat < 0)
            {
                Active = true;
                return Active;
            }
            Active = false;
            return Active;
        }

        public bool PastActiveTime(float t)
        {
            UpdateTimeInfo();

            // For Repeat -1 totalTime is not recomputed, so the answer uses whatever value it
            // already holds.
            if(t > this.startTime + totalTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        
        /// <summary>
        /// Sets Location.Y to where the layer would be at the given time. RepeatsRemaining is reset
        /// to Repeat whatever the time, so repeats already spent are not counted.
        /// </summary>
        public void JumpToTime(float milliseconds)
        {
            if (this.ActiveAtTime(milliseconds))
            {
                if (this.Repeat == -1)
                {
                    // For endless layers, elapsed time modulo the milliseconds per pitch is turned
                    // back into pixels. Example: a 200 px pitch at Speed 200 takes 1000 ms; 2500
                    // ms after start leaves 500 ms, so Y = 100.
                    Location.Y = ((milliseconds - this.startTime) % ((this.AnimationFlyWeight.Dimensions.Y * Scale + Spacing)
                        / Speed * 1000)) * Speed / 1000;
                }
                else
                {
                    float timeSinceSpawned = (milliseconds - this.startTime);
                    float timeOfRepeatedPass = (this.AnimationFlyWeight.Dimensions.Y * Scale + Spacing)
                        / Speed * 1000;

                    float timeToOffScreen = (720) / Speed * 1000;
                    // While a finite layer is still crossing the screen, Y = Speed × elapsed /
                    // 1000 − scaled height; Speed 100, 3000 ms in and height 256 give 44. After
                    // that, the leftover time modulo one pitch's travel is added to 720 minus the
                    // scaled height.
                    if (timeSinceSpawned > timeToOffScreen)
                    {
                        float adjustedTime = timeSinceSpawned - timeToOffScreen;
                        adjustedTime = adjustedTime % timeOfRepeatedPass;
                        this.Location.Y = 720 - this.AnimationFlyWeight.Dimensions.Y * Scale + Speed * adjustedTime / 1000;
                    }
                    else
                    {
                        this.Location.Y = Speed * timeSinceSpawned/1000 - this.AnimationFlyWeight.Dimensions.Y * Scale;
                    }
                }
            }
            else
            {
                if (Repeat != -1)
                {
                    // Outside its window, a finite layer is parked one scaled height above the
                    // screen top.
                    Location.Y = -1f * this.AnimationFlyWeight.Dimensions.Y * this.Scale;
                }
            }
            this.RepeatsRemaining = this.Repeat;
        }

        public void AdjustStartTimeByDistance(float distance)
        {
            // Moves the start earlier by the time needed to scroll distance pixels: 200 px at
            // Speed 100 is 2000 ms.
            this.startTime -= distance / this.Speed * 1000;
        }



        public void Draw(GameTime gameTime)
        {
            // Active is set by ActiveAtTime and cleared by Update when a finite layer runs out of
            // copies.
            if (Active)
            {
                if (this.Repeat == -1)
                {
                    // Endless layers draw three copies above Location at one, two and three
                    // pitches and one at Location, then copies every pitch downward until past 720
                    // plus one pitch. This keeps the strip covering the screen while Location
                    // wraps within the first pitch.
                    this.AnimationFlyWeight.DrawRotated(gameTime, new Vector2(this.Location.X, this.Location.Y - ((this.AnimationFlyWeight.Dimensions.Y) * this.Scale + this.Spacing) * 3), SpriteEffects.None,
                        Depth, Microsoft.Xna.Framework.Color.White, this.Scale, rotation);
                    this.AnimationFlyWeight.DrawRotated(gameTime, new Vector2(this.Location.X, this.Location.Y - ((this.AnimationFlyWeight.Dimensions.Y) * this.Scale + this.Spacing) * 2), SpriteEffects.None,
                        Depth, Microsoft.Xna.Framework.Color.White, this.Scale, rotation);
                    this.AnimationFlyWeight.DrawRotated(gameTime, new Vector2(this.Location.X, this.Location.Y - ((this.AnimationFlyWeight.Dimensions.Y) * this.Scale + this.Spacing)), SpriteEffects.None,
                        Depth, Microsoft.Xna.Framework.Color.White, this.Scale, rotation);
                    this.AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None,
                        Depth, Microsoft.Xna.Framework.Color.White, this.Scale, rotation);
                    

                    for (float i = (this.AnimationFlyWeight.Dimensions.Y * this.Scale + this.Spacing)
                        ; i < 720 + this.AnimationFlyWeight.Dimensions.Y * this.Scale + this.Spacing;
                        i += (this.AnimationFlyWeight.Dimensions.Y * this.Scale + this.Spacing))
                    {
                        this.AnimationFlyWeight.DrawRotated(gameTime, new Vector2(this.Location.X, this.Location.Y + i), SpriteEffects.None,
                            Depth, Microsoft.Xna.Framework.Color.White, this.Scale, rotation);
                    }
                }
                else
                {
                    float offset = 0;
                    // Finite layers draw RepeatsRemaining + 1 copies stacked upward from Location,
                    // one pitch apart. With Repeat 2 that is Y, Y − pitch and Y − 2 × pitch, and
                    // nothing once RepeatsRemaining is -2.
                    for (int i = 0; i <= RepeatsRemaining; i++)
                    {
                        this.AnimationFlyWeight.DrawRotated(gameTime, new Vector2(this.Location.X, this.Location.Y - offset), SpriteEffects.None,
                            this.Depth, Microsoft.Xna.Framework.Color.White, this.Scale, rotation);
                        offset += this.AnimationFlyWeight.Dimensions.Y * this.Scale + this.Spacing;
                    }
                }
            }
        }
    }
}
