/*
 * Holds one named, numbered path as a list of pathing nodes; XmlSerializer reads and writes it
 * through the public properties and the empty constructor.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace DvS
{
    public class PATHS
    {
        private int _id;
        private string _Name;
        private List<PATHINGNODE> _ListOfPaths = new List<PATHINGNODE>();
        public PATHS()
        {
        }
        /// <summary>
        /// Nodes appear as repeated PATHINGNODE elements with no wrapper element.
        /// </summary>
        [XmlElement("PATHINGNODE")]
        public List<PATHINGNODE> ListOfPathingNodes { get { return _ListOfPaths; } set { _ListOfPaths = value; } }

        [XmlElement("NAME")]
        public string Name { get { return _Name; } set { _Name = value; } }
        [XmlElement("ID")]
        public int id { get { return _id; } set { _id = value; } }


    }
}
