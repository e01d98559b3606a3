/*
 * Holds a zone's particle type, token value, total time, radius, location, speed and start time as
 * plain properties. XmlSerializer maps them to upper-case element names, and the class has no
 * validation or logic of its own.
 */
using Microsoft.Xna.Framework;
using System.Xml.Serialization;


namespace DvS
{
    public class ZONE
    {
        private float _startTime;
        private float _speed;
        private Vector2 _Location;
        private float _radius;
        private float _totalTime;
        private int _tokenValue;
        private int _particleType;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// reading.
        /// </summary>
        public ZONE()
        {

        }

        /// <summary>
        /// The XmlElement strings, not the property names, set the element names in the XML.
        /// Properties can be renamed without changing stored files, but changing these strings
        /// stops existing files from mapping onto them.
        /// </summary>
        [XmlElement("PARTICLETYPE")]
        public int particleType
        {
            get { return _particleType; }
            set { _particleType = value; }
        }

        [XmlElement("TOKENVALUE")]
        public int tokenValue
        {
            get { return _tokenValue; }
            set { _tokenValue = value; }
        }

        [XmlElement("TOTALTIME")]
        public float totalTime
        {
            get { return _totalTime; }
            set { _totalTime = value; }
        }

        [XmlElement("RADIUS")]
        public float radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        [XmlElement("LOCATION")]
        public Vector2 Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        /// <summary>
        /// Setters store values as given, with no check on sign or range, so a zero or negative
        /// speed or radius passes through unchanged.
        /// </summary>
        [XmlElement("SPEED")]
        public float speed
        {
            get
            {
                return _speed;
            }
            set
            {   
                _speed = value;
            }
        }
        [XmlElement("STARTTIME")]
        public float startTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                _startTime = value;
            }
        }
    }
}
