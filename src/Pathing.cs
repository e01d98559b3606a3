using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace DvS
{
    /// <summary>
    /// An individual node on a path.
    /// </summary>
    public class PathingNode
    {
        /// <summary>
        /// The location of this node
        /// </summary>
        public Vector2 Location;

        /// <summary>
        /// Speed for which we must end up at the node
        /// Default: -1, which is no path speed change
        /// </summary>
        public float Speed = -1;

        /// <summary>
        /// Weapon that is slammed onto our poor sap of an enemy on load
        /// </summary>
        public EnemyWeapon Weapon = null;

        /// <summary>
        /// Whether or not this node should break the enemy off its path so it can come back at a different time
        /// </summary>
        public bool LoopPath = false;

        /// <summary>
        /// What node index the enemy should set its index to; not indexed on 0, -1 = next node
        /// Default: 1
        /// </summary>
        public int LoopNode = 1;

        /// <summary>
        /// The radians that the entity will change face by on touching this node.
        /// Default: 0.062831856
        /// </summary>
        public float turnSpeed = MathHelper.ToRadians(3.6f); // default is 0.062831856

        /// <summary>
        /// Value that enemy turnSpeed will be set to on load to work better with curves
        /// </summary>
        public float Acceleration = 1.0f;

        /// <summary>
        /// Whether or not the enemy should be firing while travelling to this node
        /// </summary>
        public bool Firing;

        /// <summary>
        /// Is this node active, or is it waiting to disintegrate?
        /// </summary>
        public bool fade;

        /// <summary>
        /// The speed that nodes are fading at, if this node hasn't popped yet
        /// </summary>
        public float fadeRate;

        /// <summary>
        /// How many seconds to wait with this node active before starting to fade
        /// </summary>
        public float Wait;

        /// <summary>
        /// Whether this node can hurt players or not
        /// </summary>
        public bool Collidable = true;

        /// <summary>
        /// Colour the node will be set to in the pathing editor, does not inherit between nodes
        /// </summary>
        public Color nodeColour = Color.White;

        /// <summary>
        /// Size of the enemy at a particular path node
        /// </summary>
        public float Size;

        /// <summary>
        /// The amount that this enemy should grow or shrink in size at node
        /// </summary>
        public float SizeChange;

        /// <summary>
        /// Whether or not the enemy should be invulnerable on this particular path node
        /// </summary>
        public bool Invulnerable;

        /// <summary>
        /// Blank constructor, mostly used underneath to literally event up.
        /// </summary>
        public PathingNode()
        {

        }

        #region Old Constructors
        /// <summary>
        /// Makes a PathNode with location at Vector2 (single parameter)
        /// </summary>
        /// <param name="location">Location of the path node, used in determining travel and distance</param>
        /// 
        public PathingNode(Vector2 location)
        {
            // Defaults match the field initializers, except Size, which is 1 here but 0 from the
            // parameterless constructor.
            this.Location = location;
            // -1 means the node leaves the enemy's speed unchanged.
            this.Speed = -1;
            this.Weapon = null;
            this.LoopNode = 1;
            // 3.6 degrees is about 0.0628 radians, one hundredth of a full turn.
            this.turnSpeed = MathHelper.ToRadians(3.6f);
            this.Acceleration = 1.0f;
            // Size and SizeChange have no initializers, so each constructor must set them.
            Size = 1;
            SizeChange = 0;
        }
        /// <summary>
        /// Makes a PathNode with location at Vector2 and speed to achieve
        /// </summary>
        /// <param name="location">Location of the path node, used in determining travel and distance</param>
        /// <param name="speed">The speed for which the enemy must meet upon arrival at this node</param>
        public PathingNode(Vector2 location, float speed)
        {
            Location = location;
            Speed = speed;
            Weapon = null;
            LoopNode = 1;
            this.turnSpeed = MathHelper.ToRadians(3.6f);
            this.Acceleration = 1.0f;
            Size = 1;
            SizeChange = 0;
        }
        /// <summary>
        /// Makes a PathNode with location at Vector2 and speed to turn to start loop
        /// </summary>
        /// <param name="location">Location of the path node, used in determining travel and distance</param>
        /// <param name="loopPath">Whether the enemy should continue on its set path or break at this node until later</param>
        public PathingNode(Vector2 location, bool loopPath)
        {
            this.Location = location;
            this.Speed = -1;
            this.Weapon = null;
            this.LoopPath = loopPath;
            this.LoopNode = 1;
            this.turnSpeed = MathHelper.ToRadians(3.6f);
            this.Acceleration = 1.0f;
            Size = 1;
            // Unlike the first two constructors, this one and the following ones set SizeChange to
            // 0.1 rather than 0.
            SizeChange = 0.1f;

        }
        /// <summary>
        /// Makes a PathNode with location at Vector2 and speed to turn to start loop
        /// </summary>
        /// <param name="location">Location of the path node, used in determining travel and distance</param>
        /// <param name="loopPath">Whether the enemy should continue on its set path or break at this node until later</param>
        /// <param name="loopNode">The index of the path node the enemy should set its index to on next load</param>
        public PathingNode(Vector2 location, bool loopPath, int loopNode)
        {
            this.Location = location;
            this.Speed = -1;
            this.Weapon = null;
            this.LoopPath = loopPath;
            this.LoopNode = loopNode;
            this.turnSpeed = MathHelper.ToRadians(3.6f);
            this.Acceleration = 1.0f;
            Size = 1;
            SizeChange = 0.1f;
        }
        /// <summary>
        /// Makes a PathNode with location at Vector2 and speed to turn to start loop
        /// </summary>
        /// <param name="location">Location of the path node, used in determining travel and distance</param>
        /// <param name="speed">The speed for which the enemy must meet upon arrival at this node</param>
        /// <param name="weapon">The weapon the enemy should set itself to upon next load</param>
        public PathingNode(Vector2 location, float speed, EnemyWeapon weapon)
        {
            this.Location = location;
            this.Speed = speed;
            this.Weapon = weapon;
            this.LoopNode = 1;
            this.turnSpeed = MathHelper.ToRadians(3.6f);
            this.Acceleration = 1.0f;
            Size = 1;
            SizeChange = 0.1f;
        }
        /// <summary>
        /// Makes a PathNode with location at Vector2 and speed to turn to start loop
        /// </summary>
        /// <param name="location">Location of the path node, used in determining travel and distance</param>
        /// <param name="speed">The speed for which the enemy must meet upon arrival at this node</param>
        /// <param name="weapon">The weapon the enemy should set itself to upon next load</param>
        /// <param name="loopPath">Whether the enemy should continue on its set path or break at this node until later</param>
        public PathingNode(Vector2 location, float speed, EnemyWeapon weapon, bool loopPath)
        {
            this.Location = location;
            this.Speed = speed;
            this.Weapon = weapon;
            this.LoopPath = loopPath;
            this.LoopNode = 1;
            this.turnSpeed = MathHelper.ToRadians(3.6f);
            this.Acceleration = 1.0f;
            Size = 1;
            SizeChange = 0.1f;
        }
        /// <summary>
        /// Makes a PathNode with location at Vector2 and speed to turn to start loop
        /// </summary>
        /// <param name="location">Location of the path node, used in determining travel and distance</param>
        /// <param name="speed">The speed for which the enemy must meet upon arrival at this node</param>
        /// <param name="weapon">The weapon the enemy should set itself to upon next load</param>
        /// <param name="loopPath">Whether the enemy should continue on its set path or break at this node until later</param>
        /// <param name="turn">The turn speed that the enemy should set itself to upon next load</param>
        /// <param name="Accel">The acceleration that the enemy should set itself to upon next load</param>
        /// <param name="fir">Whether or not the enemy should be firing on his way to this node</param>
        public PathingNode(Vector2 location, float speed, EnemyWeapon weapon, bool loopPath, float turn, float Accel, bool fir)
        {
            this.Location = location;
            this.Speed = speed;
            this.Weapon = weapon;
            this.LoopPath = loopPath;
            // LoopNode is always 1 here; no parameter sets it.
            this.LoopNode = 1;
            // turn is taken in radians, the same unit as the 3.6 degree default.
            this.turnSpeed = turn;
            this.Acceleration = Accel;
            this.Firing = fir;
            Size = 1;
            SizeChange = 0.1f;
        }
        #endregion
        /// <summary>
        /// Literally copies stuff from another node
        /// </summary>
        /// <param name="location">New location for the copied node</param>
        /// <param name="pn">Node to copy</param>
        public PathingNode(Vector2 location, PathingNode pn)
        {
            // Every field except Location comes from pn, so pn must not be null. nodeColour is
            // copied too.
            this.Location = location;
            this.Speed = pn.Speed;
            this.Weapon = pn.Weapon;
            this.LoopPath = pn.LoopPath;
            this.LoopNode = pn.LoopNode;
            this.turnSpeed = pn.turnSpeed;
            this.nodeColour = pn.nodeColour;
            this.Wait = pn.Wait;
            this.fadeRate = pn.fadeRate;
            this.fade = pn.fade;
            this.Acceleration = pn.Acceleration;
            this.Firing = pn.Firing;
            Size = pn.Size;
            SizeChange = pn.SizeChange;
            this.Collidable = pn.Collidable;
            this.Invulnerable = pn.Invulnerable;
        }
    }// PathNode

    /// <summary>
    /// The file where the path is saved, or where we want to save the path
    /// </summary>
    public class PathClass
    {
        /// <summary>
        /// IDs handed out by HighestID are unique only among paths made in this process after the
        /// last counter raise.
        /// </summary>
        public int ID;
        public List<PathingNode> path;
        /// <summary>
        /// Placeholder name until one is set.
        /// </summary>
        public string Name = "Path Name Goes Here";
        /// <summary>
        /// One counter is shared by every PathClass in the process.
        /// </summary>
        static int highestID;

        /// <summary>
        /// Blank constructor for editor; all other paths make use of a list of nodes in this class
        /// </summary>
        public PathClass()
        {
            // Each default-constructed path uses up one ID from the shared counter.
            path = new List<PathingNode>();
            ID = HighestID;
        }

        public PathClass(List<PathingNode> pathList)
        {
            // The caller's list object is stored, so later changes to that list show up in this
            // path.
            path = pathList;
            ID = HighestID;
        }

        /// <summary>
        /// This constructor does not touch the shared counter. After loading paths with saved IDs,
        /// call SetHighestIDOnLoad so new paths get higher IDs.
        /// </summary>
        public PathClass(List<PathingNode> pathList, int id)
        {
            path = pathList;
            ID = id;
        }

        /// <summary>
        /// Reading this property has a side effect: it returns the current counter and then
        /// increments it. For example, when the counter is 4, two reads give 4 and then 5.
        /// </summary>
        public static int HighestID
        {
            get
            {
                int Temp = highestID;
                highestID++;
                return Temp;
            }
            set
            {
                // Lower or equal values are ignored, so the counter only ever rises, and it
                // becomes value + 1.
                if(value > highestID)
                {
                    highestID = value + 1;
                }
            }
        }

        /// <summary>
        /// Raises the highest ID on load, used in both levels and editor
        /// </summary>
        public static void SetHighestIDOnLoad(int HighestIDOnLoad)
        {
            // The counter ends at HighestIDOnLoad + 2 when that is higher than it was. For
            // example, a loaded maximum of 7 makes the next ID 9.
            HighestID = HighestIDOnLoad + 1;
        }
    }// PathClass
}
