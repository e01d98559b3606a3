/*
 * Runtime form of a song's name, start time, fade-in time and fade-out, held in public fields.
 */
#region Using Statements
#endregion

namespace DvS
{
    public class CompiledSong
    {
        public float startTime;
        public string name;
        public float fadeInTime;
        public float fadeOut;

        public CompiledSong()
        {

        }
    }
}
