/*
 * Holds one parallax layer's settings as a plain data object for XmlSerializer. Each public
 * property wraps a private field and maps to an upper-case XML element, with no logic or checks.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class PARRALAX
    {
        /// <summary>
        /// No field has an initializer, so any element missing from the XML leaves its value at 0,
        /// or at null for SpriteName.
        /// </summary>
        private string _SpriteName;
        private Vector2 _Location;
        private float _Depth;
        private float _Speed;
        private int _Repeat;
        private float _startTime;
        private float _totalTime;
        private float _Spacing;
        private float _yOffset;

        private float _Scale;

        private float _rotation;


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// reading.
        /// </summary>
        public PARRALAX()
        {
        }

        /// <summary>
        /// Element names are matched case-sensitively and tie the file format to these properties;
        /// a property can be renamed without breaking existing files as long as its element name
        /// stays the same.
        /// </summary>
        [XmlElementAttribute("ROTATION")]
        public float rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }

        [XmlElementAttribute("SCALE")]
        public float Scale
        {
            get { return _Scale; }
            set { _Scale = value; }
        }

        [XmlElementAttribute("SPRITENAME")]
        public string SpriteName
        {
            get { return _SpriteName; }
            set { _SpriteName = value; }
        }

        /// <summary>
        /// Vector2 serializes through its public X and Y fields, so LOCATION holds X and Y child
        /// elements.
        /// </summary>
        [XmlElementAttribute("LOCATION")]
        public Vector2 Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        [XmlElementAttribute("DEPTH")]
        public float Depth
        {
            get { return _Depth; }
            set { _Depth = value; }
        }

        [XmlElementAttribute("SPEED")]
        public float Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }


        [XmlElementAttribute("REPEAT")]
        public int Repeat
        {
            get { return _Repeat; }
            set { _Repeat = value; }
        }

        [XmlElementAttribute("STARTTIME")]
        public float startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }


        [XmlElementAttribute("TOTALTIME")]
        public float totalTime
        {
            get { return _totalTime; }
            set { _totalTime = value; }
        }

        [XmlElementAttribute("SPACING")]
        public float Spacing
        {
            get { return _Spacing; }
            set { _Spacing = value; }
        }

        [XmlElementAttribute("YOFFSET")]
        public float yOffset
        {
            get { return _yOffset; }
            set { _yOffset = value; }
        }
    }
}
