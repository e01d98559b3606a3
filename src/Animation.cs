/*
 * Plain holder for one animation's settings, all set by its single constructor: two int bounds,
 * start and end, the flags loop, reverse and interuptable, and a string next.
 */
namespace DvS
{
    public class Animation
    {
        public int start;
        public int end;
        public bool loop;
        public string next;
        public bool reverse;
        public bool interuptable;

        public Animation(int start, int end, bool loop, string next, bool reverse, bool interuptable)
        {
            this.start = start;
            this.end = end;
            this.loop = loop;
            this.next = next;
            this.reverse = reverse;
            this.interuptable = interuptable;
        }
    }
}
