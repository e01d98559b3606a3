/*
 * Defines a vertical laser that is rebuilt on each update, starting at the owner's firing X and
 * pointing up. Update picks an enemy above the beam's origin whose sprite covers the beam's width,
 * cuts the beam to end inside that enemy, and deals damage that depends on the weapon level. It
 * then places the projectile at the beam's tip and calls its own hit handler, which removes it.
 * With no enemy picked, the beam keeps a length of 5000.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_ThinLaser : ProjectileEntity
    {        
        Entity Target;
        bool isGone = false;
        int Number;
        int TotalNum;
        public double timeToDisappear = 8;
        float stretch = 5000;
        /// <summary>
        /// Indexed by weapon level minus one, so the owner's weapon level must be 1, 2 or 3.
        /// </summary>
        float[] LaserDamage = new float[] {0.725f, 0.825f, 0.99f};


        /// <summary>
        /// Starts at (-1000, 0) with zero direction and speed; Update sets the real location.
        /// </summary>
        public Projectile_ThinLaser(Player owner, int num, int totalNum)
            : base(owner,new Vector2(-1000,0),0,0)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_Laser");
            Number = num;
            TotalNum = totalNum;
        }
        public override void OnHit()
        {
            EntityManager.Remove(this);
        }
        public override void Update(GameTime gameTime)
        {            
            stretch = 5000;
            // The beam's origin is the firing X, 30 units below the avatar's Location Y.
            Vector2 L_Loc = new Vector2(Owner.Avatar.FiringLocation.X, Owner.Avatar.Location.Y + 30);
            // Starting at -1 lets the first qualifying enemy pass the bottom-edge test.
            float closest = -1;
            Entity E = Owner.Avatar;
            // Each later qualifying enemy whose bottom edge lies below the current pick's top
            // replaces the pick, and the sprite must cover a band TotalNum wide centred on the
            // beam.
            for (int i = 0; i != EntityManager.Enemies.Count; i++)
            { 
                // Check if collidable, not invulnerable and in the laser's path.
                if (EntityManager.Enemies[i].Collidable == true && EntityManager.Enemies[i].Invulnerable != true &&
                    EntityManager.Enemies[i].Location.Y < L_Loc.Y &&
                    EntityManager.Enemies[i].Location.Y + GameManager._Sprites[EntityManager.Enemies[i].AnimationFlyWeight.SpriteName].Height > closest &&
                    EntityManager.Enemies[i].Location.X <= L_Loc.X - TotalNum / 2f && //X loc is less than the lasers X loc.
                    EntityManager.Enemies[i].Location.X + GameManager._Sprites[EntityManager.Enemies[i].AnimationFlyWeight.SpriteName].Width >= L_Loc.X + TotalNum / 2f)
                   
                {
                    E = EntityManager.Enemies[i];
                    closest = EntityManager.Enemies[i].Location.Y;
                }
            }

            if (E != Owner.Avatar)
            {
                // The beam runs from the origin to the enemy's bottom edge plus 10, so with origin
                // 600, enemy top 300 and height 100 it is 210 long.
                stretch = L_Loc.Y - closest - (GameManager._Sprites[E.AnimationFlyWeight.SpriteName].Height) + 10;

                if (stretch < 1)
                {
                    stretch = 1;
                }
                E.OnHit(LaserDamage[Owner.WeaponLevel - 1],Owner, gameTime);
                Location = new Vector2(Owner.Avatar.FiringLocation.X, L_Loc.Y - stretch);
            }

            Location = new Vector2(Owner.Avatar.FiringLocation.X, L_Loc.Y - stretch);


            float D = 0;

            Vector2 P1 = Owner.Avatar.FiringLocation;
            Vector2 P2 = Location;

            Vector2.Distance(ref P1, ref P2, out D);

            Vector2 V = P1 - P2;
            V.Normalize();
            
            for (int i = 2; i < D; i += 3)
            {
                 Vector2 randomShift = new Vector2(Maths.RandomBetween(-1, 1), Maths.RandomBetween(-1, 1));
            }
               
            // Removal right after the damage means each instance lasts one update and deals its
            // damage once.
            OnHit();
        }
        public override void Draw(GameTime gameTime)
        {
        }
    }
}
