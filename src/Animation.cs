namespace DvS
{
    /// <summary>
    /// Plain data. The constructor arguments map in order to start, end, loop, next, reverse and
    /// interuptable.
    /// </summary>
    public class Animation
    {
        public int start;
        public int end;
        public bool loop;
        public string next;
        public bool reverse;
        public bool interuptable;

        public Animation(int s, int e, bool l, string x, bool r, bool i)
        {
            start = s;
            end = e;
            loop = l;
            next = x;
            reverse = r;
            interuptable = i;
        }
    }
}
