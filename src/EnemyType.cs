/*
 * Holds a count, a rest value, a Mirror and a list of pathing nodes.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;

#endregion


namespace DvS
{
    public class EnemyType
    {
        public int Count;
        public int Rest;
        public Mirror Mirror;
        public List<PathingNode> PathingNodes;

        /// <summary>
        /// Both CountRests overloads replace PathingNodes with a new empty list. This one also sets
        /// Count and Rest.
        /// </summary>
        public void CountRests(int _count, int _rest)
        {
            Count = _count;
            Rest = _rest;
            PathingNodes = new List<PathingNode>();
        }

        public void CountRests()
        {
            PathingNodes = new List<PathingNode>();
        }

        /// <summary>
        /// PathingNodes stays null until one of the CountRests overloads is called.
        /// </summary>
        public EnemyType()
        {
            //no values;
        }
    }
}
