/*
 * Holds the settings of one path node as plain fields, each exposed through a get/set property
 * that the System.Xml.Serialization attribute maps to an upper-case XML element, so XmlSerializer
 * can read and write a node with no other code. Nothing here checks or converts a value: the
 * getters return what was read, and an element missing from the XML leaves its field at the type's
 * default (0, false or null).
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace DvS
{
    /// <summary>
    /// A node of an enemy path, read from XML.
    /// </summary>
    public class PATHINGNODE
    {
        /// <summary>
        /// Backing fields, one per serialized property; none is read or written except through its
        /// property.
        /// </summary>
        Vector2 _Location;
        float _Speed;
        string _Weapon;
        bool _LoopPath;
        int _LoopNode;

        /// <summary>
        /// The colour is kept as four separate floats, each its own element (R, G, B, A), not as
        /// one Color value.
        /// </summary>
        float _r;
        float _g;
        float _b;
        float _a;

        float _turnSpeed;

        bool _fade;
        float _fadeRate;

        float _Wait;
        float _Acceleration;
        bool _Firing;

        bool _Invulnerable;
        bool _Collidable;

        float _Size;
        float _SizeChange;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; it sets nothing, so every field
        /// starts at its default.
        /// </summary>
        public PATHINGNODE()
        {
        }

        [System.Xml.Serialization.XmlElementAttribute("SIZE")]
        public float Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("SIZECHANGE")]
        public float SizeChange
        {
            get { return _SizeChange; }
            set { _SizeChange = value; }
        }



        [System.Xml.Serialization.XmlElementAttribute("COLLIDABLE")]
        public bool Collidable
        {
            get { return _Collidable; }
            set { _Collidable = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("INVULNERABLE")]
        public bool Invulnerable
        {
            get { return _Invulnerable; }
            set { _Invulnerable = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("FIRING")]
        public bool Firing
        {
            get { return _Firing; }
            set { _Firing = value; }
        }


        [System.Xml.Serialization.XmlElementAttribute("ACCELERATION")]
        public float Acceleration
        {
            get { return _Acceleration; }
            set { _Acceleration = value; }
        }

        /// <summary>
        /// Vector2 is a struct with public X and Y fields, so XmlSerializer writes LOCATION with X
        /// and Y child elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LOCATION")]
        public Vector2 Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("SPEED")]
        public float Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }

        /// <summary>
        /// A string, so it is null, not empty, when the XML has no WEAPON element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("WEAPON")]
        public string Weapon
        {
            get { return _Weapon; }
            set { _Weapon = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("LOOPPATH")]
        public bool LoopPath
        {
            get { return _LoopPath; }
            set { _LoopPath = value; }
        }

        /// <summary>
        /// Stored as read; nothing here checks it against anything else.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LOOPNODE")]
        public int LoopNode
        {
            get { return _LoopNode; }
            set { _LoopNode = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("R")]
        public float R
        {
            get { return _r; }
            set { _r = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("G")]
        public float G
        {
            get { return _g; }
            set { _g = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("B")]
        public float B
        {
            get { return _b; }
            set { _b = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("A")]
        public float A
        {
            get { return _a; }
            set { _a = value; }
        }

        /// <summary>
        /// The property name is lower case but the element is TURNSPEED; XML element names match
        /// case, so the file must use the upper-case form, as with FADE and FADERATE below.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TURNSPEED")]
        public float turnSpeed
        {
            get { return _turnSpeed; }
            set { _turnSpeed = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("FADE")]
        public bool fade
        {
            get { return _fade; }
            set { _fade = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("FADERATE")]
        public float fadeRate
        {
            get { return _fadeRate; }
            set { _fadeRate = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("WAIT")]
        public float Wait
        {
            get { return _Wait; }
            set { _Wait = value; }
        }
    }
}
