using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace DvS
{
    /// <summary>
    /// A node of an enemy path, read from XML.
    /// </summary>
    public class PATHINGNODE
    {
        /// <summary>
        /// Each property maps to the uppercase XML element named in its attribute; an element
        /// missing from the file leaves its field at the default: 0, false, or null for Weapon.
        /// </summary>
        Vector2 _Location;
        float _Speed;
        string _Weapon;
        bool _LoopPath;
        int _LoopNode;

        float _r;
        float _g;
        float _b;
        float _a;

        float _turnSpeed;

        bool _fade;
        float _fadeRate;

        float _Wait;
        float _Acceleration;
        bool _Firing;

        bool _Invulnerable;
        bool _Collidable;

        float _Size;
        float _SizeChange;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to build nodes.
        /// </summary>
        public PATHINGNODE()
        {
        }

        /// <summary>
        /// Renaming a property leaves the XML unchanged, but changing an element name such as
        /// "SIZE" means XML using the old name no longer binds, and the property keeps its default.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SIZE")]
        public float Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("SIZECHANGE")]
        public float SizeChange
        {
            get { return _SizeChange; }
            set { _SizeChange = value; }
        }



        [System.Xml.Serialization.XmlElementAttribute("COLLIDABLE")]
        public bool Collidable
        {
            get { return _Collidable; }
            set { _Collidable = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("INVULNERABLE")]
        public bool Invulnerable
        {
            get { return _Invulnerable; }
            set { _Invulnerable = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("FIRING")]
        public bool Firing
        {
            get { return _Firing; }
            set { _Firing = value; }
        }


        [System.Xml.Serialization.XmlElementAttribute("ACCELERATION")]
        public float Acceleration
        {
            get { return _Acceleration; }
            set { _Acceleration = value; }
        }

        /// <summary>
        /// Vector2 is read as child X and Y elements under LOCATION.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LOCATION")]
        public Vector2 Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("SPEED")]
        public float Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("WEAPON")]
        public string Weapon
        {
            get { return _Weapon; }
            set { _Weapon = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("LOOPPATH")]
        public bool LoopPath
        {
            get { return _LoopPath; }
            set { _LoopPath = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("LOOPNODE")]
        public int LoopNode
        {
            get { return _LoopNode; }
            set { _LoopNode = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("R")]
        public float R
        {
            get { return _r; }
            set { _r = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("G")]
        public float G
        {
            get { return _g; }
            set { _g = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("B")]
        public float B
        {
            get { return _b; }
            set { _b = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("A")]
        public float A
        {
            get { return _a; }
            set { _a = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("TURNSPEED")]
        public float turnSpeed
        {
            get { return _turnSpeed; }
            set { _turnSpeed = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("FADE")]
        public bool fade
        {
            get { return _fade; }
            set { _fade = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("FADERATE")]
        public float fadeRate
        {
            get { return _fadeRate; }
            set { _fadeRate = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("WAIT")]
        public float Wait
        {
            get { return _Wait; }
            set { _Wait = value; }
        }
    }


    /// <summary>
    /// A class for the projectile shot used within the game.
    /// This entity has everything needed for the projectile shot.
    /// </summary>
    public class EnemyProjectileEntity : Entity
    {
        /// <summary>
        /// Allows us to set the owner to the projectile, the owner being the player.
        /// </summary>
        public Player Owner;
        /// <summary>
        /// Each constructor sets at most one of Owner and Enemy; the location-only constructor
        /// leaves both null, so code reading either must allow for null.
        /// </summary>
        public EnemyEntity Enemy;

        /// <summary>
        /// A constructor for the projectileWeaponEntity.
        /// </summary>
        /// <param name="owner">The owner of the projectile, the owner being the player.</param>
        /// <param name="location">Where the projectile is going to be.</param>
        /// <param name="direction">The direction the projectile is going.</param>
        /// <param name="speed">The speed of the projectile going.</param>
        public EnemyProjectileEntity(Player owner, Vector2 location, float direction, float speed)
        {
            Owner = owner;
            Location = location;
            Direction = direction;
            Speed = speed;
            AnimationFlyWeight = new AnimationFlyWeight("EnemyProjectile");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public EnemyProjectileEntity(EnemyEntity owner, Vector2 location, float direction, float speed)
        {
            Enemy = owner;
            Location = location;
            Direction = direction;
            Speed = speed;
            AnimationFlyWeight = new AnimationFlyWeight("EnemyProjectile");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public EnemyProjectileEntity(Vector2 location, float direction, float speed)
        {
            Location = location;
            Direction = direction;
            Speed = speed;
            AnimationFlyWeight = new AnimationFlyWeight("EnemyProjectile");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        /// <summary>
        /// Stationary: direction and speed are both 0.
        /// </summary>
        public EnemyProjectileEntity(Player owner, Vector2 location)
        {
            Owner = owner;
            Location = location;
            Direction = 0f;
            Speed = 0f;
            AnimationFlyWeight = new AnimationFlyWeight("EnemyProjectile");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        /// <summary>
        /// Does nothing here; subclasses override it to react to a hit.
        /// </summary>
        public virtual void OnHit(EnemyEntity hitEnemy, GameTime gameTime)
        {
        }

        /// <summary>
        /// Activates the projectile.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
        }
        public override void Update(GameTime gameTime)
        {

            base.Update(gameTime);
            // Particles are emitted every update at the sprite centre, using the location as it
            // stands after base.Update.
            GameManager.EnemyPlasma_ParticleSystem.AddParticles(Location + this.AnimationFlyWeight.SpriteMiddle);
          
        }
    }

    /// <summary>
    /// A class for the projectile shot used within the game.
    /// This entity has everything needed for the projectile shot.
    /// </summary>
    public class ProjectileEntity : Entity
    {
        /// <summary>
        /// Allows us to set the owner to the projectile, the owner being the player.
        /// </summary>
        public Player Owner;
        /// <summary>
        /// As in EnemyProjectileEntity, at most one of Owner and Enemy is set, and both stay null
        /// for the location-only constructor.
        /// </summary>
        public EnemyEntity Enemy;

        /// <summary>
        /// A constructor for the projectileWeaponEntity.
        /// </summary>
        /// <param name="owner">The owner of the projectile, the owner being the player.</param>
        /// <param name="location">Where the projectile is going to be.</param>
        /// <param name="direction">The direction the projectile is going.</param>
        /// <param name="speed">The speed of the projectile going.</param>
        public ProjectileEntity(Player owner, Vector2 location, float direction, float speed)
        {
            Owner = owner;
            Location = location;
            Direction = direction;
            Speed = speed;
            // Every constructor starts with the "pFire" animation; subclasses either replace it or
            // reuse it before centring.
            AnimationFlyWeight = new AnimationFlyWeight("pFire");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public ProjectileEntity(EnemyEntity owner, Vector2 location, float direction, float speed)
        {
            Enemy = owner;
            Location = location;
            Direction = direction;
            Speed = speed;
            AnimationFlyWeight = new AnimationFlyWeight("pFire");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public ProjectileEntity(Vector2 location, float direction, float speed)
        {
            Location = location;
            Direction = direction;
            Speed = speed;
            AnimationFlyWeight = new AnimationFlyWeight("pFire");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public ProjectileEntity(Player owner, Vector2 location)
        {
            Owner = owner;
            Location = location;
            Direction = 0f;
            Speed = 0f;
            AnimationFlyWeight = new AnimationFlyWeight("pFire");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public virtual void OnHit(EnemyEntity hitEnemy, GameTime gameTime)
        {
        }

        public override void Update(GameTime gameTime)
        {

            base.Update(gameTime);
        }

        /// <summary>
        /// Activates the projectile.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
        }
    }

    public class Projectile_EnemyShot : ProjectileEntity
    {
        private Entity Target;
        public double timeToDisappear = 10.0d;
        /// <summary>
        /// Builds through the stationary base constructor, then sets the direction and a fixed
        /// speed of 30.
        /// </summary>
        public Projectile_EnemyShot(Player owner, Vector2 location, String _AnimationFlyWeight, float dir)
            : base(owner, location)
        {
            Direction = dir;
            Speed = 30f;
            AnimationFlyWeight = new AnimationFlyWeight(_AnimationFlyWeight);
            // Must follow the animation swap so that the given location becomes the centre of the
            // new sprite, not of "pFire".
            Location -= AnimationFlyWeight.SpriteMiddle;
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            GameManager.EnemyPlasma_ParticleSystem.AddParticles(Location + AnimationFlyWeight.SpriteMiddle);
        }
    }

    public class Projectile_PowerShot : ProjectileEntity
    {
        private Entity Target;
        private float charges;
        public double timeToDisappear = 10.0d;
        public Projectile_PowerShot(EnemyEntity owner, Vector2 location, float dir, GameTime gameTime)
            : base(location, dir, 1.5f)
        {
            // Charges are copied once here, so later changes on the owner do not affect this shot.
            charges = owner.charges;

            AnimationFlyWeight = new AnimationFlyWeight("PowerShot13");
            Location -= AnimationFlyWeight.SpriteMiddle;
        }
    }

    public class Projectile_EnemyHarpoon : ProjectileEntity
    {
        private Entity Target;
        public double timeToDisappear = 10.0d;
        public bool embedded = false;
        /// <summary>
        /// Fixed speed of 10; centred on the given location like the other shots.
        /// </summary>
        public Projectile_EnemyHarpoon(Vector2 location, float dir)
            : base(location, dir, 10f)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Harpoon");
            Location -= AnimationFlyWeight.SpriteMiddle;
        }

        public override void Draw(GameTime gameTime)
        {
            // Exact float compare: only a direction of exactly 0 draws unflipped, and any other
            // value is drawn mirrored.
            if (Direction == 0f)
                AnimationFlyWeight.Draw(gameTime, Location, SpriteEffects.None, 1f, Color.White, 1f);
            else
                AnimationFlyWeight.Draw(gameTime, Location, SpriteEffects.FlipHorizontally, 1f, Color.White, 1f);
        }
    }

    public class Projectile_Kamikaze : ProjectileEntity
    {
        /// <summary>
        /// Radius starts at 10 and grows by radiuslimit / 100 on each Update call. The default
        /// limit of 100 grows by 1 per call and removes the blast after 90 calls; a limit of 200
        /// steps by 2 and takes 95.
        /// </summary>
        private float radius = 10;
        private float radiuslimit = 100;

        public Projectile_Kamikaze(EnemyEntity owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {
        }

        public Projectile_Kamikaze(EnemyEntity owner, Vector2 location, float direction, float speed, float radiusLimit)
            : base(owner, location, direction, speed)
        {
            radiuslimit = radiusLimit;
        }

        public override void Update(GameTime gameTime)
        {
            float dis = 0;
            foreach (Entity ent in EntityManager.PlayerAvatars)
            {
                // Distance is measured to each avatar's Location, and a hit needs it strictly
                // below radius; OnHit fires on every update an avatar stays inside, not once.
                dis = Maths.distance(ent.Location, Location);

                if (dis < radius) ent.OnHit();
            }

            // Growth is per call and is not scaled by elapsed time. A limit of 10 or less removes
            // the blast on its first Update, after one round of hit checks.
            radius += radiuslimit / 100;
            if (radius >= radiuslimit) EntityManager.Remove(this);
        }
    }

    public class Projectile_EnemyFlame : ProjectileEntity
    {
        /// <summary>
        /// Seconds of game time; the flame is removed once this reaches zero.
        /// </summary>
        private float life = 0.25f;

        public Projectile_EnemyFlame(EnemyEntity owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {
            // Centres on the "pFire" sprite set by the base constructor.
            Location -= AnimationFlyWeight.SpriteMiddle;
        }

        public override void Update(GameTime gameTime)
        {
            // Life is reduced before base.Update and removal is checked after it, so the flame
            // still gets its final update.
            life -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            base.Update(gameTime);

            if (life <= 0f)
                EntityManager.Remove(this);
        }
    }
}
