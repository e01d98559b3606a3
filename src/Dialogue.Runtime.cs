/*
 * Plain data for one timed line of dialogue.
 */
namespace DvS
{
    public class Dialogue
    {
        public string ActorName;
        public string Text;
        public float startTime;
        public float speechRate;
    }
}
