/*
 * XML-serializable record of a song's name, start time, fade-in time and fade-out value. Each
 * public property wraps a private field and maps to an upper-case XML element of its own.
 */
using System.Xml.Serialization;

namespace DvS
{
    public class COMPILEDSONG
    {
        private float _startTime;
        private string _name;
        private float _fadeInTime;
        private float _fadeOut;

        [XmlElement("FADEOUT")]
        public float fadeOut { get { return _fadeOut; } set { _fadeOut = value; } }

        [XmlElement("FADEINTIME")]
        public float fadeInTime { get { return _fadeInTime; } set { _fadeInTime = value; } }

        [XmlElement("STARTTIME")]
        public float startTime { get { return _startTime; } set { _startTime = value; } }

        [XmlElement("NAME")]
        public string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// reading.
        /// </summary>
        public COMPILEDSONG()
        {

        }
    }
}
