/*
 * Root object for XmlSerializer, holding repeated LEVEL and PATHS elements directly, without
 * wrapper elements. Both lists stay null until assigned, for example by deserialization.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DvS
{
    public class MAINXML
    {
        private List<LEVEL> _listofLevels;
        private List<PATHS> _listofPaths;

        public MAINXML()
        {
           
        }

        [XmlElement("LEVEL")]
        public List<LEVEL> ListOfLevels
        {
            get { return this._listofLevels; }
            set { this._listofLevels = value; }
        }

        [XmlElement("PATHS")]
        public List<PATHS> ListofPaths
        {
            get { return this._listofPaths; }
            set { this._listofPaths = value; }
        }
    }

}
