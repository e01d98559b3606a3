/*
 * Grabs the nearest enemy within 500 pixels and turns it into a projectile the owner holds until
 * the key is released or the weapon is unequipped. KeyPress swaps the enemy for a
 * Projectile_Tandem and sets GotOne. KeyReleased and UnEquip run the same steps: they replace the
 * held projectile with a Projectile_TandemRelease that keeps its location, animation, rotation,
 * direction and speed.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Weapon_Tandem : Weapon
    {
        public Projectile_Tandem ownedProjectile;
        public bool GotOne = false;

        public Weapon_Tandem(Player owner)
            : base(owner)
        {
            this.Cooldown = 0.5;
        }

        public override void KeyDown()
        {

        }

        public override void KeyPress()
        {
            if (this.CooldownTimer > 0) return;
            CooldownTimer = Cooldown;
            // The avatar stands in as "no target yet". The 5000 starting distance is looser than
            // the 500 limit, so only enemies under 500 pixels can be chosen, and the closest one
            // is kept.
            Entity target = Owner.Avatar;
            float dist = 5000;
            foreach (Entity a in EntityManager.Enemies)
            {
                float dist2 = Maths.distance(Owner.Avatar.FiringLocation, a.Location + a.AnimationFlyWeight.SpriteMiddle);
                if (dist2 < dist && dist2 < 500)
                {
                    target = a;
                    dist = dist2;
                }
            }
            if (target != Owner.Avatar)
            {
                GotOne = true;
                Vector2 targetPos = target.Location;
                // A second press while holding replaces ownedProjectile, so only the newest
                // projectile is converted on release.
                ownedProjectile = new Projectile_Tandem(Owner, targetPos, target.AnimationFlyWeight);
                // The initial direction is the angle from the enemy's position to the owner
                // avatar's location.
                ownedProjectile.Direction = Maths.angle(targetPos, Owner.Avatar.Location, false);
                EntityManager.AddProjectileEntity(ownedProjectile);
                EntityManager.Remove(target);
            }
        }

        public override void UnEquip()
        {
            if (GotOne)
            {
                Projectile_TandemRelease release = new Projectile_TandemRelease(Owner, ownedProjectile.Location, ownedProjectile.AnimationFlyWeight, ownedProjectile.rotation);
                release.Direction = ownedProjectile.Direction;
                release.Speed = ownedProjectile.Speed;
                EntityManager.AddProjectileEntity(release);
                EntityManager.Remove(ownedProjectile);
                GotOne = false;
            }
        }
        public override void KeyReleased()
        {
            if (GotOne)
            {
                Projectile_TandemRelease release = new Projectile_TandemRelease(Owner, ownedProjectile.Location, ownedProjectile.AnimationFlyWeight, ownedProjectile.rotation);
                release.Direction = ownedProjectile.Direction;
                release.Speed = ownedProjectile.Speed;
                EntityManager.AddProjectileEntity(release);
                EntityManager.Remove(ownedProjectile);
                GotOne = false;
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
    }
}
