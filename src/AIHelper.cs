using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace DvS
{
    public static class AIHelper
    {
        //Finds the closest person to the Vector given!
        public static float FindDirectionClosestPlayer(Vector2 Location) 
        {
            float compdist = 5000.0f;//Hacky Compare dist, Caps it at 5k
            Vector2 goal = new Vector2();
            
            for (int i = 0; i != GameManager.Players.Count; i++)
            {                
                if (GameManager.Players[i].Active == true )//Only if they are available
                {
                    Vector2 CalcDis = Location - GameManager.Players[i].Avatar.Location;//Check the distance between the Monster and Player
                    if (CalcDis.Length() < compdist)//Comepare to see if its closer than a previous Player
                    {
                        compdist = CalcDis.Length();
                        // The goal is the centre of the sprite, while the distance test uses the
                        // top-left location.
                        goal = GameManager.Players[i].Avatar.Location + GameManager.Players[i].Avatar.AnimationFlyWeight.SpriteMiddle;
                    }
                }
            }
            return Maths.angle(Location, goal);//return the angle frpm the central Monster to the goal
        }
        public static float FindDirectionClosestPlayerX(Vector2 Location)
        {
            float compdist = 5000.0f;//Compare Dist
            Vector2 goal = new Vector2();

            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players[i].Active == true)//Only get the living!
                {
                    Vector2 CalcDis = Location - GameManager.Players[i].Avatar.Location;//Calc the Dist
                    if (CalcDis.Length() < compdist)//Compare 
                    {
                        compdist = CalcDis.Length();
                        goal = GameManager.Players[i].Avatar.Location + GameManager.Players[i].Avatar.AnimationFlyWeight.SpriteMiddle;//Get the Goal
                    }
                }
            }
            // Flattening the goal to the monster's Y makes the returned angle purely left or
            // right.
            goal.Y = Location.Y;//Sets the Goal Y, moves the system to use that axis of movment 
            return Maths.angle(Location, goal);//Return the angle from A to B (Monster to goal)
        }

        public static float FindDistanceClosestPlayerX(Vector2 Location)//Same as above but return Dist
        {
            float compdist = 5000;
            Vector2 goal = new Vector2();

            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players[i].Active == true)
                {
                    Vector2 CalcDis = Location - GameManager.Players[i].Avatar.Location;
                    if (CalcDis.Length() < compdist)
                    {
                        compdist = CalcDis.Length();
                        goal = GameManager.Players[i].Avatar.Location + GameManager.Players[i].Avatar.AnimationFlyWeight.SpriteMiddle;
                    }
                }
            }
            goal.Y = Location.Y;
            // Horizontal gap to the sprite centre of the nearest active player; with none in range
            // this is the distance to X 0.
            return Math.Abs(Location.X - goal.X);
        }


        public static Vector2 FindClosestPlayer(Vector2 Location)//Just returns the closest Player Location
        {
            float compdist = 5000;
            Vector2 goal = new Vector2();

            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                // Checks only for an avatar, so inactive or dead players still count here.
                if (GameManager.Players[i].Avatar != null)
                {


                    Vector2 CalcDis = Location - GameManager.Players[i].Avatar.Location;
                    if (CalcDis.Length() < compdist)
                    {
                        compdist = CalcDis.Length();
                        goal = GameManager.Players[i].Avatar.Location + GameManager.Players[i].Avatar.AnimationFlyWeight.SpriteMiddle;
                    }
                }
            }
            return goal;

        }
        /// <summary>
        /// Leads the target by how far it moves at its current speed and direction in the time a
        /// projectile of projSpeed takes to cover the distance; for example 600 away at speed 300
        /// gives 2 time units of lead.
        /// </summary>
        public static float PredictClosestPlayerDirection(Vector2 Location, float projSpeed)//Tries to predict where a player is going to be when a projectile hits them
        {
            float compdist = 5000;
            Vector2 goal = new Vector2();

            float HoldSpeed = 0.0f;
            float holdDir = 0.0f;

            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players[i].Active == true && GameManager.Players[i].isDead == false)//Only players in play
                {
                    Vector2 CalcDis = Location - GameManager.Players[i].Avatar.Location;
                    if (CalcDis.Length() < compdist)
                    {
                        compdist = CalcDis.Length();
                        goal = GameManager.Players[i].Avatar.Location + GameManager.Players[i].Avatar.AnimationFlyWeight.SpriteMiddle;
                        HoldSpeed = GameManager.Players[i].Avatar.Speed;
                        holdDir = GameManager.Players[i].Avatar.Direction;
                    }
                }
            }

            // A projSpeed of 0 divides by zero.
            float calTime = compdist / projSpeed;
            goal += Maths.pointOnACircle( HoldSpeed * calTime, holdDir);//The Maths of Projecting the Location

            return Maths.angle(Location, goal);

        }

        //Tries to help the mosnter avoid its own projectiles (Quite hacky, don't look at this bit too closely)!
        public static float AvoidProjectiles(Vector2 Location, float Radius, float Direction)
        {
            float compdist = 5000;
            float FutureDir = 0.0f;

            for (int i = 0; i != EntityManager.Projectiles.Count; i++)//Loop through all the projectiles
            {
                Vector2 CalcDis = Location - EntityManager.Projectiles[i].Location;//Find distance between projectile and monster
                if (CalcDis.Length() <= Radius && CalcDis.Length() < compdist)//If its closer than the Compare dist set a new Direction!
                {
                    compdist = CalcDis.Length();
                    FutureDir = EntityManager.Projectiles[i].Direction;
                }
            }
            // compdist stays exactly 5000 only when no projectile was found in range.
            if (compdist == 5000)//If no projectiles near, then continue with normal move Direction
            {
                return Direction;
            }
            else
            {
                return FutureDir + (float)(Maths.random.NextDouble() * (Math.PI / 2));//If a projectile is close adjust direction by some amount

            }
        }
    }
}
