/*
 * Holds the list of HIGHSCORE entries that XmlSerializer reads and writes as repeated HIGHSCORE
 * elements directly under this root, with the list left null until set.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DvS
{
    public class HIGHSCORES
    {
        private List<HIGHSCORE> _listHighScores;

        public HIGHSCORES() { }

        [XmlElement("HIGHSCORE")]
        public List<HIGHSCORE> ListHighScores
        {
            get { return _listHighScores; }
            set { _listHighScores = value; }
        }
    }
}
