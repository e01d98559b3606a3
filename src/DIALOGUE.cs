/*
 * Carries one dialogue line for XmlSerializer: actor name, text, start time and speech rate, each
 * a get/set property over a private field. XmlElement maps each one to an upper-case element, so
 * the XML must use those element names rather than the property names.
 */
using System.Xml.Serialization;

namespace DvS
{
    public class DIALOGUE
    {
        private string _ActorName;
        private string _Text;
        private float _startTime;
        private float _speechRate;

        [XmlElement("SPEECHRATE")]
        public float speechRate
        {
            get { return _speechRate; }
            set { _speechRate = value; }
        }

        [XmlElement("STARTTIME")]
        public float startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        [XmlElement("TEXT")]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        [XmlElement("ACTORNAME")]
        public string ActorName
        {
            get { return _ActorName; }
            set { _ActorName = value; }
        }
    }
}
