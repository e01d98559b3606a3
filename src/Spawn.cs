/*
 * Describes one enemy wave: when and where it starts, which shared path its enemies follow and how
 * that path is transformed, and how many enemies it emits and how often. LevelManager.Update calls
 * StartSpawning once the level clock passes millisecondsElapsed. Update then adds one enemy every
 * spawnRate seconds until SpawnAmount is reached. GenerateSpawnMap simulates one enemy in fixed
 * steps to record its frames and set totalTime, which ActiveAtTime uses. JumpToTime uses those
 * frames to place enemies as if the wave had already been running.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace DvS
{
    public class Spawn : IComparable<Spawn>
    {
        public Vector2 Location;

        public int NumberOfPlayers;
        public bool OnePlayer = true;
        public bool TwoPlayers = true;
        public bool ThreePlayers = true;
        public bool FourPlayers = true;

        /// <summary>
        /// Set by StartSpawning and cleared once Spawned reaches SpawnAmount.
        /// </summary>
        public bool isSpawning;
        /// <summary>
        /// Update compares this in seconds. The other methods multiply it by 1000 to work in
        /// milliseconds.
        /// </summary>
        public float spawnRate;       //seconds
        public float sinceLastSpawn;  //seconds
        public int Spawned;
        public int SpawnAmount;

        public float Rotate;
        public float Scale;
        public float speedScale;
        public float turnScale;
        public float EnemyScale = 1f;
        public float depth = 1f;

        public int PathID;
        public int PathIndex;

        public bool FlipHorizontal;
        public bool FlipVerticle;

        /// <summary>
        /// -1 leaves each path node's own value. 0 forces false and 1 forces true; any other value
        /// also leaves the node's value unchanged.
        /// </summary>
        public int forceInvulnerable = -1;
        public int forceCollidable = -1;

        /// <summary>
        /// getAdjustedPath reads its AnimationFlyWeight.Dimensions to size the lead-in.
        /// </summary>
        public EnemyEntity toSpawn = null;
        public Color color;

        public string EnemySprite = "Spaceship";

        /// <summary>
        /// Keys are simulated milliseconds from the start of the wave. Each value is a snapshot of
        /// the simulated enemy at that time.
        /// </summary>
        public Dictionary<float, EnemyEntity> SpawnMap;

        /// <summary>
        /// Level time in milliseconds at which the wave becomes due. CompareTo sorts spawns by this
        /// value.
        /// </summary>
        public float millisecondsElapsed;
        /// <summary>
        /// Length in milliseconds of the wave's active window. It stays 0 until GenerateSpawnMap
        /// runs.
        /// </summary>
        public float totalTime;

        //editor stuff.
        public AIType aiType;
        public WeaponIndex EnemyWeapon;

        public bool AlignWithDirection;

        public Spawn()
        {
            toSpawn = new EnemyEntity();
            SpawnMap = new Dictionary<float, EnemyEntity>();
        }

        //used for sorting spawns.
        public int CompareTo(Spawn Other)
        {
            // Orders spawns by start time. The final return -1 is reached only when a value is
            // NaN, because all three comparisons are false then.
            if (millisecondsElapsed > Other.millisecondsElapsed)
            {
                return 1;
            }
            else if (millisecondsElapsed == Other.millisecondsElapsed)
            {
                return 0;
            }
            else if (millisecondsElapsed < Other.millisecondsElapsed)
            {
                return -1;
            }

            return -1;
        }

        /// <summary>
        /// PathIndex is looked up at once, so LevelManager.Paths must already be loaded. Speed and
        /// turn scales start at 1 and the colour at white.
        /// </summary>
        public Spawn(Vector2 location, float rotate, float scale,
            int path, int spawnAmount, float spawnR, float placementTime)
        {
            this.Location = location;

            this.Rotate = rotate;
            this.Scale = scale;

            this.PathID = path;
            // An unknown path ID falls back to index 0.
            this.PathIndex = LevelManager.getPathIndexFromID(PathID);

            this.toSpawn = new EnemyEntity();

            this.SpawnAmount = spawnAmount;
            this.spawnRate = spawnR;

            this.speedScale = 1f;
            this.turnScale = 1f;

            this.color = Color.White;

            this.SpawnMap = new Dictionary<float, EnemyEntity>();
            this.millisecondsElapsed = placementTime;
        }

        /// <summary>
        /// will copy but not spawn!
        /// </summary>
        public Spawn(Spawn spawn)
        {
            Location = spawn.Location;
            NumberOfPlayers = spawn.NumberOfPlayers;

            this.OnePlayer = spawn.OnePlayer;
            this.TwoPlayers = spawn.TwoPlayers;
            this.ThreePlayers = spawn.ThreePlayers;
            this.FourPlayers = spawn.FourPlayers;

            isSpawning = spawn.isSpawning;
            spawnRate = spawn.spawnRate;
            sinceLastSpawn = spawn.sinceLastSpawn;
            Spawned = spawn.Spawned;
            SpawnAmount = spawn.SpawnAmount;

            Rotate = spawn.Rotate;
            this.AlignWithDirection = spawn.AlignWithDirection;
            Scale = spawn.Scale;
            speedScale = spawn.speedScale;
            turnScale = spawn.turnScale;

            PathIndex = spawn.PathIndex;

            FlipHorizontal = spawn.FlipHorizontal;
            FlipVerticle = spawn.FlipVerticle;

            toSpawn = spawn.toSpawn;
            color = spawn.color;

            SpawnMap = new Dictionary<float, EnemyEntity>();
            millisecondsElapsed = spawn.millisecondsElapsed;
            totalTime = spawn.totalTime;

            this.EnemyScale = spawn.EnemyScale;

            this.depth = spawn.depth;

            this.forceInvulnerable = spawn.forceInvulnerable;
            this.forceCollidable = spawn.forceCollidable;

            this.EnemySprite = spawn.EnemySprite;

            this.PathID = spawn.PathID;

            this.aiType = spawn.aiType;
            this.EnemyWeapon = spawn.EnemyWeapon;
        }



        /// <summary>
        /// returns the path with all the modifiers applied.
        /// </summary>
        public List<PathingNode> getAdjustedPath()
        {
            List<PathingNode> adjustedPath = new List<PathingNode>();
            // PathIndex is refreshed from PathID on every call, so a path loaded later is found.
            // If Paths or the chosen path is empty, the result is an empty list.
            PathIndex = LevelManager.getPathIndexFromID(PathID);
            if (LevelManager.Paths.Count > 0)
            {
                if (LevelManager.Paths[PathIndex].path.Count > 0)
                {
                    foreach (PathingNode PN in LevelManager.Paths[PathIndex].path)
                    {
                        // Each factor is 1, or -1 when the matching flip is set.
                        float MirrorX = 1f;
                        float MirrorY = 1f;

                        if (FlipHorizontal)
                        {
                            MirrorX *= -1;
                        }

                        if (FlipVerticle)
                        {
                            MirrorY *= -1;
                        }

                        // Each node keeps its distance from the first node times Scale, and its
                        // angle (mirrored about the first node) plus Rotate, then is moved by
                        // Location. The first node has distance 0, so it sits at Location. Example:
                        // first node (0,0), node (10,0), Scale 2, Rotate 0 gives (20,0) + Location.
                        Vector2 nextLoc = Maths.pointOnACircle(Maths.distance(LevelManager.Paths[PathIndex].path[0].Location, PN.Location) * Scale, Maths.angle(new Vector2(LevelManager.Paths[PathIndex].path[0].Location.X * MirrorX, LevelManager.Paths[PathIndex].path[0].Location.Y * MirrorY), new Vector2(PN.Location.X * MirrorX, PN.Location.Y * MirrorY)) + Rotate) + Location;

                        PathingNode nPN = new PathingNode(nextLoc, PN);

                        //forced Collidable.
                        if (forceCollidable == 0)
                        {
                            nPN.Collidable = false;
                        }
                        else if (forceCollidable == 1)
                        {
                            nPN.Collidable = true;
                        }

                        //forced invulnerable.
                        if (forceInvulnerable == 0)
                        {
                            nPN.Invulnerable = false;
                        }
                        else if (forceInvulnerable == 1)
                        {
                            nPN.Invulnerable = true;
                        }

                        //add speed modifier.
                        nPN.Speed *= this.speedScale;
                        // Turn speed and size are scaled like speed. Example: turnScale 0.5 halves
                        // each node's turnSpeed.
                        nPN.turnSpeed *= this.turnScale;
                        nPN.Size *= this.EnemyScale;

                        //add to final list.
                        adjustedPath.Add(nPN);
                    }

                    //let's give it a lead in!
                    Vector2 hit = Vector2.Zero;
                    // The lead-in runs backwards along the direction from node 1 to node 0; a
                    // path of one node has no such direction, so its lead-in runs along Rotate.
                    float angle = adjustedPath.Count > 1 ? Maths.angle(adjustedPath[1].Location, adjustedPath[0].Location) : Rotate;
                    // Casts a 3000-unit line from the first node along the lead-in angle against
                    // the 1280 by 720 screen rectangle. hit starts at zero and is passed by ref
                    // for the edge point.
                    Maths.LineSegementRectangleIntersect(new Vector2(0, 0), new Vector2(1280f, 0), new Vector2(0, 720f), new Vector2(1280f, 720f), adjustedPath[0].Location, Maths.pointOnACircle(3000f, angle) + adjustedPath[0].Location, ref hit);
                    // The lead is the distance to the screen edge plus the diagonal of the enemy's
                    // scaled sprite. Example: 200 units to the edge and a 60 by 80 sprite at scale
                    // 1 give 200 + 100 = 300, putting the lead node 100 units past the edge.
                    float lead = Maths.distance(adjustedPath[0].Location, hit) + Maths.distance(Vector2.Zero, toSpawn.AnimationFlyWeight.Dimensions * this.EnemyScale);
                    Vector2 point = Maths.pointOnACircle(lead, angle) + adjustedPath[0].Location;

                    PathingNode leadNode = new PathingNode(point, adjustedPath[0]);

                    // Put in front of the first node, so enemies enter along the lead-in before
                    // reaching the path proper.
                    adjustedPath.Insert(0, leadNode);
                }
            }

            return adjustedPath;
        }

        public void GenerateSpawnMap()
        {
            // Each simulated step advances the enemy by 16 ms, while the keys below advance by
            // 16.666666 ms.
            GameTime dummy = new GameTime(new TimeSpan(0, 0, 0, 0, 16), new TimeSpan(0, 0, 0, 0, 16));
            //simulate spawn cycle and store frames.
            EnemyEntity simulator = new EnemyEntity(this);

            SpawnMap.Clear();

            float t = 0;

            // Stops when the simulated enemy leaves bounds, or after 1000 frames, about 16.7 s of
            // keys.
            while (CollisionHandler.CheckEntityOutOfBounds(simulator) == false && SpawnMap.Count < 1000)
            {
                // The snapshot is stored before the update, so key 0 holds the enemy's starting
                // state.
                SpawnMap.Add(t, new EnemyEntity(simulator));

                simulator.Update(dummy);

                t += 16.666666f;
            }

            // Flight time plus the time to emit every enemy. Example: t near 2000 ms with
            // spawnRate 0.5 and SpawnAmount 4 gives 2000 + 2000 = 4000 ms.
            totalTime = t + (spawnRate * SpawnAmount * 1000);
        }

        public bool ActiveAtTime(float t)
        {
            // The window is inclusive at both ends. Example: start 4000 and totalTime 4000 are
            // active from 4000 through 8000 ms. With totalTime still 0, only t equal to the start
            // time passes.
            if (t - millisecondsElapsed >= 0 && t - millisecondsElapsed <= totalTime)
            {
                return true;
            }

            return false;
        }

        public void JumpToTime(float t)
        {
            if (ActiveAtTime(t))
            {
                // Milliseconds since the wave started.
                float updatedT = t - millisecondsElapsed;

                float SpawnTime = Maths.GridLock(spawnRate * 1000, updatedT, false);
                float sinceLast = updatedT - SpawnTime;

                // Stored in seconds so that Update's accumulator carries on from the right point.
                sinceLastSpawn = sinceLast / 1000;
                // Truncated, plus one. Example: SpawnTime 1500 with spawnRate 0.5 gives 1500 / 500
                // + 1 = 4.
                Spawned = (int)((SpawnTime / (spawnRate * 1000))) + 1;

                // Walks back one interval per enemy, so each enemy already emitted gets its own
                // age. The loop stops at Spawned, at SpawnAmount, or when an age would be
                // negative.
                for (int spawnIndex = 0; spawnIndex < Spawned && updatedT >= 0 && spawnIndex < SpawnAmount; spawnIndex++)
                {
                    // If no key equals aTime, the loop below adds the first key in enumeration
                    // order that is greater than it. If there is none, no enemy is added for this
                    // index.
                    float aTime = Maths.GridLock(0.016666668f, updatedT, true);

                    if (SpawnMap.ContainsKey(aTime))
                    {
                        EntityManager.AddEnemyEntity(SpawnMap[aTime]);
                    }
                    else
                    {
                        //search for an aTime greater than this and use that.
                        for (int i = 0; i < SpawnMap.Keys.Count; i++)
                        {
                            if (SpawnMap.Keys.ElementAt(i) > aTime)
                            {
                                EntityManager.AddEnemyEntity(SpawnMap[SpawnMap.Keys.ElementAt(i)]);
                                break;
                            }
                        }
                    }

                    updatedT -= spawnRate * 1000;
                }

                // If every enemy has already been placed, this stops Update from emitting more.
                if (Spawned >= SpawnAmount)
                {
                    isSpawning = false;
                }
            }
        }

        public void StartSpawning()
        {
            // LevelManager.Update calls this once the wave's start time has passed.
            isSpawning = true;
        }

        /// <summary>
        /// Used to spawn repeatedly. Level will control times for each Spawn Object.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (isSpawning)
            {
                sinceLastSpawn += (float)gameTime.ElapsedGameTime.TotalSeconds;

                // The accumulator is reset to 0 instead of reduced, so extra time is dropped.
                // Example: rate 0.5 with 16 ms frames emits at 0.512, 1.024 and 1.536 s; the first
                // enemy comes one full interval after the start.
                if (sinceLastSpawn >= spawnRate)
                {
                    sinceLastSpawn = 0;
                    EntityManager.AddEnemyEntity(this); //<-- ouch! totally wastefull.
                    Spawned++;

                    if (Spawned >= SpawnAmount)
                    {
                        isSpawning = false;
                    }
                }
            }
        }

        private Vector2 ApplyMirror(Vector2 vector, int mirror)
        {
            // 1 flips X, 2 flips Y and 3 flips both; any other value returns the vector unchanged.
            // vector is a copy, so only the returned value changes.
            switch (mirror)
            {
                case 1:
                    vector.X = vector.X * -1;
                    break;
                case 2:
                    vector.Y = vector.Y * -1;
                    break;
                case 3:
                    vector.Y = vector.Y * -1;
                    vector.X = vector.X * -1;
                    break;
            }

            return vector;
        }
    }
}
