/*
 * Holds one level's data for XML serialization: a string ID, a background number and lists of
 * spawns, parallax layers, songs, warps, zones and dialogues. The XmlElement names map each
 * property to XML element names. Because XmlElement is placed on the list properties, their items
 * appear as repeated sibling elements, such as several SPAWN elements, with no wrapping element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace DvS
{
    /// <summary>
    /// A Data Object holding level information.
    /// </summary>
    public class LEVEL
    {
        // XML Fields
        private List<SPAWN> _ListOfSpawns;

        /// <summary>
        /// No list field has an initializer, so a LEVEL built in code has null lists until they are
        /// assigned.
        /// </summary>
        private List<PARRALAX> _ListOfParralaxBackground;
        private List<COMPILEDSONG> _ListOfMusic;
        private List<WARP> _ListOfWarps;
        private List<ZONE> _ListOfZones;
        private List<DIALOGUE> _ListOfDialogues;

        private string _LevelID;
        private int _Background;

        /// <summary>
        /// The element is named LEVELID, not LevelID, so XML files must use that spelling.
        /// </summary>
        [XmlElement("LEVELID")]
        public string LevelID
        {
            get { return _LevelID; }
            set { _LevelID = value; }
        }

        [XmlElement("DIALOGUE")]
        public List<DIALOGUE> ListOfDialogues {
            get { return _ListOfDialogues; }
            set { _ListOfDialogues = value; }
        }

        [XmlElement("ZONE")]
        public List<ZONE> ListOfZones {
            get { return _ListOfZones; }
            set { _ListOfZones = value; }
        }

        [XmlElement("WARP")]
        public List<WARP> ListOfWarps {
            get { return _ListOfWarps; }
            set { _ListOfWarps = value; }
        }

        [XmlElement("Background")]
        public int Background {
            get {
                return _Background;
            }
            set { _Background = value; }
        }

        [XmlElement("SPAWN")]
        public List<SPAWN> ListOfSpawns {
            get { return _ListOfSpawns; }
            set { _ListOfSpawns = value; }
        }

        /// <summary>
        /// Each item of this list is written and read as a PARRALAX element.
        /// </summary>
        [XmlElement("PARRALAX")]
        public List<PARRALAX> ListOfParralaxBackground {
            get { return _ListOfParralaxBackground; }
            set { _ListOfParralaxBackground = value; }
        }

        [XmlElement("COMPILEDSONG")]
        public List<COMPILEDSONG> ListOfMusic {
            get { return _ListOfMusic; }
            set { _ListOfMusic = value; }
        }
    }
}
