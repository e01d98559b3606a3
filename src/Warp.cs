/*
 * Holds a warp's time, branch flags, destination name and token requirement; the copy constructor
 * copies every field except used, so a copy starts with used false.
 */
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Warp
    {
        public float WarpTime;

        public bool BranchOut = false;
        public bool BranchIn = false;

        public string Destination = "";
        public int TokenRequirements = 0;

        public bool used = false;

        public Warp() { }

        public Warp(Warp copy)
        {
            WarpTime = copy.WarpTime;
            BranchOut = copy.BranchOut;
            BranchIn = copy.BranchIn;
            Destination = copy.Destination;
            TokenRequirements = copy.TokenRequirements;
        }
    }
}
