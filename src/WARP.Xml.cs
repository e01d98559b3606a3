/*
 * Holds one warp's settings as a plain XmlSerializer data object: a token count, a destination
 * name, two branch flags and a warp time. Each wraps a private field bound to an upper-case XML
 * element, with no logic of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class WARP
    {
        /// <summary>
        /// Each field starts at 0, false or empty, and XmlSerializer only overwrites those whose
        /// elements appear, so omitted elements keep these starting values.
        /// </summary>
        private float _WarpTime = 0;
        private bool _BranchOut = false;
        private bool _BranchIn = false;
        private int _TokenRequirements = 0;
        private string _Destination = "";


        public WARP()
        {
        }

        [XmlElementAttribute("TOKENREQUIREMENTS")]
        public int TokenRequirements
        {
            get { return _TokenRequirements; }
            set { _TokenRequirements = value; }
        }


        [XmlElementAttribute("DESTINATION")]
        public string Destination
        {
            get { return _Destination; }
            set { _Destination = value; }
        }

        [XmlElementAttribute("BRANCHIN")]
        public bool BranchIn
        {
            get { return _BranchIn; }
            set { _BranchIn = value; }
        }

        [XmlElementAttribute("BRANCHOUT")]
        public bool BranchOut
        {
            get { return _BranchOut; }
            set { _BranchOut = value; }
        }

        [XmlElementAttribute("WARPTIME")]
        public float WarpTime
        {
            get { return _WarpTime; }
            set { _WarpTime = value; }
        }
    }
}
