/*
 * Holds one spawn entry as a plain data object for XmlSerializer: every public property wraps a
 * private field and maps to an upper-case XML element. Nothing here validates values, derives one
 * from another or ties them together. Counters such as Spawned, sinceLastSpawn and
 * millisecondsElapsed are serialized in the same way as the settings, so whatever they hold is
 * written out and read back with the rest.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using System.IO;

namespace DvS
{
    public class SPAWN
    {
        private Vector2 _Location;
        /// <summary>
        /// The values given here are the defaults kept when an element is missing from the XML,
        /// because XmlSerializer only sets properties whose elements it reads.
        /// </summary>
        private int _NumberOfPlayers = 0;
        private bool _OnePlayer = false;
        private bool _TwoPlayers = false;
        private bool _ThreePlayers = false;
        private bool _FourPlayers = false;
        private float _spawnRate = 0;
        private float _sinceLastSpawn = 0;
        private int _Spawned = 0;
        private int _SpawnAmount = 0;
        private float _Rotate = 0;

        private float _Scale = 0;

        private float _speedScale = 0;
        private float _turnScale = 0;


        private int _Path = 0;

        private bool _FlipHorizontal = false;
        private bool _FlipVerticle = false;

        /// <summary>
        /// toSpawn has no initializer and so starts null, like EnemySprite below; XmlSerializer
        /// leaves a null string out when writing.
        /// </summary>
        private string _toSpawn;

        private float _r = 0;
        private float _g = 0;
        private float _b = 0;
        private float _a = 0;

        private float _millisecondsElapsed = 0;
        private float _totalTime = 0;

        private float _EnemyScale = 0;

        private float _depth = 0;

        /// <summary>
        /// These two are ints rather than bools and have no initializer, so both default to 0 when
        /// absent.
        /// </summary>
        private int _forceInvulnerable;
        private int _forceCollidable;

        private int _PathID = 0;

        private int _PathIndex = 0;

        private string _EnemySprite = null;
        private int _aiType = 0;

        private int _EnemyWeapon = 0;

        private bool _AlignWithDirection = false;


        /// <summary>
        /// XmlSerializer calls this public parameterless constructor before filling the properties
        /// from the XML.
        /// </summary>
        public SPAWN()
        {
        }

        /// <summary>
        /// Bool elements are read as XML Schema booleans, so true, false, 1 and 0 are accepted, and
        /// any other text makes deserialization fail.
        /// </summary>
        [XmlElementAttribute("ALIGNWITHDIRECTION")]
        public bool AlignWithDirection
        {
            get { return _AlignWithDirection; }
            set { _AlignWithDirection = value; }
        }

        [XmlElementAttribute("ENEMYWEAPON")]
        public int EnemyWeapon
        {
            get { return _EnemyWeapon; }
            set { _EnemyWeapon = value; }
        }

        [XmlElementAttribute("AITYPE")]
        public int aiType
        {
            get { return _aiType; }
            set { _aiType = value; }
        }

        [XmlElementAttribute("ENEMYSPRITE")]
        public string EnemySprite
        {
            get { return _EnemySprite; }
            set { _EnemySprite = value; }
        }

        [XmlElementAttribute("FORCECOLLIDABLE")]
        public int forceCollidable
        {
            get { return _forceCollidable; }
            set { _forceCollidable = value; }
        }

        [XmlElementAttribute("FORCEINVULNERABLE")]
        public int forceInvulnerable
        {
            get { return _forceInvulnerable; }
            set { _forceInvulnerable = value; }
        }

        /// <summary>
        /// Float elements are parsed culture-independently, so decimals must use a dot whatever the
        /// machine's locale.
        /// </summary>
        [XmlElementAttribute("DEPTH")]
        public float depth
        {
            get { return _depth; }
            set { _depth = value; }
        }

        [XmlElementAttribute("ENEMYSCALE")]
        public float EnemyScale
        {
            get { return _EnemyScale; }
            set { _EnemyScale = value; }
        }


        [XmlElementAttribute("MILLISECONDSELAPSED")]
        public float millisecondsElapsed
        {
            get { return _millisecondsElapsed; }
            set { _millisecondsElapsed = value; }
        }


        [XmlElementAttribute("TOTALTIME")]
        public float totalTime
        {
            get { return _totalTime; }
            set { _totalTime = value; }
        }


        [XmlElementAttribute("PATHID")]
        public int PathID
        {
            get { return _PathID; }
            set { _PathID = value; }
        }


        [XmlElementAttribute("PATHINDEX")]
        public int PathIndex
        {
            get { return _PathIndex; }
            set { _PathIndex = value; }
        }

        /// <summary>
        /// Vector2 is written through its public X and Y fields, giving a LOCATION element with X
        /// and Y children.
        /// </summary>
        [XmlElementAttribute("LOCATION")]
        public Vector2 Location
        {
            get { return _Location; }
            set { _Location = value; }
        }


        /// <summary>
        /// NumberOfPlayers and the four player flags below are stored independently, and nothing
        /// here keeps them consistent with each other.
        /// </summary>
        [XmlElementAttribute("NUMBEROFPLAYERS")]
        public int NumberOfPlayers
        {
            get { return _NumberOfPlayers; }
            set { _NumberOfPlayers = value; }
        }

        [XmlElementAttribute("ONEPLAYER")]
        public bool OnePlayer
        {
            get { return _OnePlayer; }
            set { _OnePlayer = value; }
        }

        [XmlElementAttribute("TWOPLAYERS")]
        public bool TwoPlayers
        {
            get { return _TwoPlayers; }
            set { _TwoPlayers = value; }
        }

        [XmlElementAttribute("THREEPLAYERS")]
        public bool ThreePlayers
        {
            get { return _ThreePlayers; }
            set { _ThreePlayers = value; }
        }

        [XmlElementAttribute("FOURPLAYERS")]
        public bool FourPlayers
        {
            get { return _FourPlayers; }
            set { _FourPlayers = value; }
        }

        /// <summary>
        /// spawnRate, sinceLastSpawn, Spawned and SpawnAmount all default to 0, and no unit or
        /// limit is enforced on them here.
        /// </summary>
        [XmlElementAttribute("SPAWNRATE")]
        public float spawnRate
        {
            get { return _spawnRate; }
            set { _spawnRate = value; }
        }

        [XmlElementAttribute("SINCELASTSPAWN")]
        public float sinceLastSpawn
        {
            get { return _sinceLastSpawn; }
            set { _sinceLastSpawn = value; }
        }


        [XmlElementAttribute("SPAWNED")]
        public int Spawned
        {
            get { return _Spawned; }
            set { _Spawned = value; }
        }

        [XmlElementAttribute("SPAWNAMOUNT")]
        public int SpawnAmount
        {
            get { return _SpawnAmount; }
            set { _SpawnAmount = value; }
        }

        /// <summary>
        /// Rotate, Scale, speedScale and turnScale default to 0 like the other floats, so an entry
        /// that omits SCALE reads back with a scale of 0.
        /// </summary>
        [XmlElementAttribute("ROTATE")]
        public float Rotate
        {
            get { return _Rotate; }
            set { _Rotate = value; }
        }

        [XmlElementAttribute("SCALE")]
        public float Scale
        {
            get { return _Scale; }
            set { _Scale = value; }
        }


        [XmlElementAttribute("SPEEDSCALE")]
        public float speedScale
        {
            get { return _speedScale; }
            set { _speedScale = value; }
        }


        [XmlElementAttribute("TURNSCALE")]
        public float turnScale
        {
            get { return _turnScale; }
            set { _turnScale = value; }
        }

        /// <summary>
        /// Path, PathID and PathIndex are separate int elements, each defaulting to 0.
        /// </summary>
        [XmlElementAttribute("PATH")]
        public int Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        [XmlElementAttribute("FLIPHORIZONTAL")]
        public bool FlipHorizontal
        {
            get { return _FlipHorizontal; }
            set { _FlipHorizontal = value; }
        }

        /// <summary>
        /// The element name keeps the spelling FLIPVERTICLE, so XML files must use that exact
        /// spelling.
        /// </summary>
        [XmlElementAttribute("FLIPVERTICLE")]
        public bool FlipVerticle
        {
            get { return _FlipVerticle; }
            set { _FlipVerticle = value; }
        }

        [XmlElementAttribute("TOSPAWN")]
        public string toSpawn
        {
            get { return _toSpawn; }
            set { _toSpawn = value; }
        }


        /// <summary>
        /// The colour is stored as four separate float elements, R, G, B and A, each defaulting to
        /// 0 when absent, so a spawn whose XML lacks A keeps an alpha of 0.
        /// </summary>
        [XmlElementAttribute("R")]
        public float r
        {
            get { return _r; }
            set { _r = value; }
        }

        [XmlElementAttribute("G")]
        public float g
        {
            get { return _g; }
            set { _g = value; }
        }

        [XmlElementAttribute("B")]
        public float b
        {
            get { return _b; }
            set { _b = value; }
        }

        [XmlElementAttribute("A")]
        public float a
        {
            get { return _a; }
            set { _a = value; }
        }
    }
}
