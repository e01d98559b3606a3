using Microsoft.Xna.Framework;

namespace DvS {
    /// <summary>
    /// Plain holder of two world-space points; both fields are public and can be reassigned after
    /// construction.
    /// </summary>
    public class Line {
        /// <summary>
        /// THe World Coordinates of the Start of the Line.
        /// This is NOT an OFFSET value.
        /// </summary>
        public Vector2 StartPos;
        
        /// <summary>
        /// THe World Coordinates of the ENd of the Line.
        /// This is NOT an OFFSET value.
        /// </summary>
        public Vector2 EndPos;

        public Line(Vector2 start, Vector2 end) {
            StartPos = start;
            EndPos = end;
        }
    }
}
