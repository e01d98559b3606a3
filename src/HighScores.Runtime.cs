using System;

namespace DvS
{
    public class HighScores : IComparable<HighScores>
    {
        //Player Name, Score, Level Name
        public string GamerTag;
        public int Score;
        public string LevelName;

        public HighScores()
        {

        }

        /// <summary>
        /// Higher scores compare as smaller, so List.Sort puts them first: a score of 120 against
        /// 80 returns -1. A null Other also returns -1, placing this entry ahead of it.
        /// </summary>
        public int CompareTo(HighScores Other)
        {
            if (Other == null)
            {
                return -1;
            }
            // if we are greater than them
            if (this.Score > Other.Score)
            {
                return -1;
            }
            else if (this.Score == Other.Score)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }




    }
}
