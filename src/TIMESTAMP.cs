/*
 * XML-serializable group of ENEMY elements under one time attribute, kept as a string. Both
 * constructors create an empty enemy list, so Enemy is not null unless a caller sets it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DvS
{
    public class TIMESTAMP
    {
        private string _Value;
        [XmlAttribute("time")]
        public string Value { get { return _Value; } set { _Value = value; } }
        private List<ENEMY> _enemy;

        [XmlElement("ENEMY")]
        public List<ENEMY> Enemy { get { return _enemy; } set { _enemy = value; } }
        public TIMESTAMP()
        {
            _enemy = new List<ENEMY>();
        }

        public TIMESTAMP(string time)
        {
            _Value = time;
            _enemy = new List<ENEMY>();
        }
    }

}
