/*
 * Holds an enemy's name and section as two strings that XML serialization reads and writes as
 * attributes.
 */
namespace DvS
{
    public class ENEMY
    {
        string _name;
        string _locationY;

        public ENEMY(string name, string LocationY)
        {
            _name = name;
            _locationY = LocationY;
        }

        /// <summary>
        /// XML serialization needs this empty constructor to create an instance before it sets the
        /// properties.
        /// </summary>
        public ENEMY()
        {
        }

        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Serialized under the attribute name "Section", not under the property name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Section")]
        public string LocationY
        {
            get
            {
                return _locationY;
            }
            set
            {
                _locationY = value;
            }
        }
    }
}
