/*
 * Defines an enemy that follows a list of path nodes, turning toward the current node at a limited
 * rate and moving to the next node once it is within one Speed step of it. It fires its weapon
 * every update.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace DvS
{
    public class EnemyEntity_Shooting : EnemyEntity
    {
        bool isShooting = false;
        EnemyWeapon EnemyWeapon;

        public EnemyEntity_Shooting(List<PathingNode> pathingNodes, float maxTurnSpeed)
        {
            // The starting heading needs nodes 0 and 1, so fewer than two nodes are rejected.
            if (pathingNodes.Count < 2)
                throw new Exception("PathingNode list is incomplete or corrupt.");

            this.Location = pathingNodes[0].Location;
            this.PathingNodes = pathingNodes;
            this.AnimationFlyWeight = new AnimationFlyWeight("Spaceship");
            this.Speed = 3f;
            this.MaxTurnSpeed = maxTurnSpeed;
            this.DestinationNode = 1;
            // AngleToTarget's result is scaled by pi over 180, turning degrees into radians.
            this.Direction = Maths.AngleToTarget(pathingNodes[0].Location, pathingNodes[1].Location) * ((float)Math.PI/180.0f);
            this.EnemyWeapon = new EnemyWeapon(this);
        }

        public override void Update(GameTime gameTime)
        {
            // After the last node has been passed, the heading is left unchanged.
            if (PathingNodes.Count > DestinationNode)
            {
                float dirVal = Maths.AngleToTarget(this.Location, PathingNodes[DestinationNode].Location);
                this.Direction = RotationCalculation(dirVal, this.Direction);
            }

            base.Update(gameTime);

            // Within 3 units, which is one Speed step, the node counts as reached.
            if (PathingNodes.Count > DestinationNode && Maths.distance(this.Location, PathingNodes[DestinationNode].Location) <= Speed)
            {
                DestinationNode++;
            }

            this.EnemyWeapon.Fire();
            this.EnemyWeapon.Update(gameTime);
        }
    }
}
