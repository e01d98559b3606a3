/*
 * Record that XmlSerializer maps to GAMERTAG, SCORE and LEVELNAME elements. Each property only
 * reads or writes its private backing field.
 */
using System.Xml.Serialization;

namespace DvS
{
    /// <summary>
    /// Saves the list of highscores.
    /// </summary>
    public class HIGHSCORE
    {
        private string _GamerTag;
        private int _Score;
        private string _LevelName;

        [XmlElement("GAMERTAG")]
        public string GamerTag
        {
            get { return this._GamerTag; }
            set { this._GamerTag = value; }
        }

        [XmlElement("SCORE")]
        public int Score
        {
            get { return this._Score; }
            set { this._Score = value; }
        }

        [XmlElement("LEVELNAME")]
        public string LevelName
        {
            get { return this._LevelName; }
            set { this._LevelName = value; }
        }
    }
}
