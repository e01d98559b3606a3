/*
 * A static level and path editor: init loads paths, levels and high scores from XML into the
 * shared Paths and Levels lists and hands the same lists to LevelManager, and Save writes them
 * back out. Each frame, Update reads keyboard and mouse edges and dispatches on the current
 * EditMode to edit paths, spawns, parallax layers, music, warps, zones or copied time sections.
 * Most edits end with JumpToTime, which rebuilds the preview at the timeline position held in
 * millisecondsElapsed. Draw then renders the overlay, info panel and key labels for that mode.
 * init must run before Update, Draw or any colour-cycling call, because it builds the palette and
 * the cursor and node sprites they use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.GamerServices;

namespace DvS
{
    /// <summary>
    /// All state is static, so there is one editor per process. Throughout the class, the wheel
    /// delta between two frames divided by 120 counts wheel notches, and scrollMultiplier (10 while
    /// Space is held, else 1) scales every such step, so one notch with Space held moves a value
    /// ten steps at once.
    /// </summary>
    static class EditorManager
    {

        #region variable all around variable city
        /// <summary>
        /// Every path the editor knows. init shares this same list object with LevelManager.Paths,
        /// and spawns refer into it by PathIndex and PathID, so removing a path shifts the index of
        /// every later path.
        /// </summary>
        static List<PathClass> Paths = new List<PathClass>();
        /// <summary>
        /// Every level. init shares this list object with LevelManager.Levels. SelectedLevel
        /// indexes into it, and most mode handlers work only on Levels[SelectedLevel].
        /// </summary>
        static List<Level> Levels = new List<Level>();
        /// <summary>
        /// Index into Paths of the path being edited in Path mode. Right and Left wrap it, and +
        /// sets it to the newest path.
        /// </summary>
        static int workingPath = 0;
        /// <summary>
        /// Index of the node the mouse is carrying in the working path, or -1 when none is carried.
        /// A carried node is moved to the snapped mouse position every frame until a click drops
        /// it.
        /// </summary>
        static int workingNode = -1;
        /// <summary>
        /// Cursor sprite, drawn centred on MouseLocation at the end of every Draw.
        /// </summary>
        static AnimationFlyWeight pointer;
        /// <summary>
        /// Sprite drawn at each path node. Its SpriteMiddle is also added to node locations in the
        /// 8-pixel hit tests that pick nodes with the mouse, so picking and drawing agree.
        /// </summary>
        static AnimationFlyWeight vertex;
        /// <summary>
        /// Current and previous mouse states. Comparing them gives button edges (pressed this frame
        /// but not the last) and the wheel delta for the frame, which every wheel-driven edit
        /// divides by 120.
        /// </summary>
        static MouseState mouseState;
        static MouseState mouseLastState;
        /// <summary>
        /// Seconds since the Path-mode preview last spawned an enemy. It is compared against
        /// enemyFrequency and reset to 0 at each spawn.
        /// </summary>
        static float lastSpawn = 0;
        /// <summary>
        /// Template node. Clicking copies it into every new path node. The Path-mode keys edit it
        /// when no node is carried, or when the carried node is the last one, so the next appended
        /// node inherits the values.
        /// </summary>
        static PathingNode pathingNode;
        /// <summary>
        /// Palette of 13 colours built in init. The grid, text and node-colour controls step
        /// through it and wrap at both ends, so its order is the cycling order.
        /// </summary>
        static List<Color> colors;
        /// <summary>
        /// Palette index shared by node colour (G in Path mode) and spawn colour (A in Spawn mode).
        /// Scrolling in one mode starts from wherever the other left it.
        /// </summary>
        static int selectedColor = 0;
        /// <summary>
        /// Mouse position for this frame. It is snapped through Maths.GridLock when GridSize is
        /// above 1, and every placement, pick and drag reads this value rather than the raw mouse
        /// state.
        /// </summary>
        static Vector2 MouseLocation;
        /// <summary>
        /// Running y position for stacked text lines. See StartDraw and resetStartDraw.
        /// </summary>
        static float startDraw = 560;
        /// <summary>
        /// Seconds between preview enemies in Path mode. Left Ctrl with the wheel changes it by
        /// 0.05 per notch, and it never goes below 0.
        /// </summary>
        static float enemyFrequency = .5f;
        /// <summary>
        /// Current editor mode. F11 enters Path and F12 enters Spawn. The other level modes are
        /// reached by cycling ModeSelect with F6 and F7.
        /// </summary>
        static EditMode Mode = EditMode.Path;
        /// <summary>
        /// Index into the selected level's Spawns, or -1 when none is selected. Changing level or
        /// mode resets it to -1, because an index from another list would point at the wrong spawn.
        /// </summary>
        static int SelectedSpawn = -1;
        /// <summary>
        /// Index into Levels for the level being edited. The level-select methods wrap it and clear
        /// the spawn and parallax selections along with it.
        /// </summary>
        static public int SelectedLevel = 0;
        /// <summary>
        /// Index into the selected level's Zones, or -1 when none is selected.
        /// </summary>
        static int SelectedZone = -1;
        /// <summary>
        /// In parallax and zone drags, the mouse position sampled on the previous dragged frame. In
        /// Spawn-mode drags, the grabbed node's offset from the spawn location.
        /// </summary>
        static Vector2 startDrag;
        /// <summary>
        /// Angle captured when a W-click rotation starts. The spawn's Rotate is then set to the
        /// current angle minus this one, so rotation is measured from where the drag began rather
        /// than from zero.
        /// </summary>
        static float startRotate = 0;
        /// <summary>
        /// True while a W-click rotation drag is in progress. Releasing the left button or pressing
        /// the right button clears it.
        /// </summary>
        static bool rotateHold = false;
        /// <summary>
        /// Editor timeline position in milliseconds. JumpToTime moves spawns, parallax layers and
        /// zones to this time. The shared timeline scroll keeps it at 0 or above, and in Spawn mode
        /// it also advances with real time while entities are unpaused.
        /// </summary>
        static public float millisecondsElapsed = 0;
        /// <summary>
        /// Snap grid size in pixels. Shift with the wheel steps it by 16 and it never goes below 0.
        /// At 0 or 1 snapping is off, so in practice snapping starts at 16.
        /// </summary>
        static int GridSize = 0;
        /// <summary>
        /// Multiplier on the 16.666666 ms per wheel notch used by every time scroll. F1 to F5 set
        /// 1, 4, 16, 64 or 256, giving about 17, 67, 267, 1067 or 4267 ms per notch.
        /// </summary>
        static float timeFactor = 1;
        /// <summary>
        /// Index into the selected level's Music. It is reset to 0 whenever the level changes or a
        /// level is added.
        /// </summary>
        static int selectedMusic = 0;
        /// <summary>
        /// Index into the selected level's ParralaxBackground, or -1 when no layer is selected.
        /// </summary>
        static int selectedParralax = -1;
        /// <summary>
        /// True while a left-button drag is moving a spawn, parallax layer or zone. Each handler
        /// clears it on release, and a right click clears it in Parralax mode.
        /// </summary>
        static bool Dragging = false;
        /// <summary>
        /// Index into the selected level's Warps. Left and Right wrap it, and deleting a warp steps
        /// it back one.
        /// </summary>
        static int selectedWarp = 0;
        /// <summary>
        /// Milliseconds since Delete last armed the timer. Mode handlers delete only when this is
        /// under 500. The end of Update resets it to 0 only on a press made after more than 500 ms.
        /// So the first press just arms the timer, and a second press within about half a second
        /// performs the delete.
        /// </summary>
        static float DeleteDelay = 500;
        /// <summary>
        /// Works like DeleteDelay but for Enter. Only the parallax sprite-sequence expansion waits
        /// on it.
        /// </summary>
        static float EnterDelay = 500;
        /// <summary>
        /// Spawn held by Ctrl+C or Ctrl+X in Spawn mode. Ctrl+V adds it to the level and then
        /// replaces it with a fresh copy.
        /// </summary>
        static Spawn SpawnClip;
        /// <summary>
        /// Parallax layer held by Ctrl+C or Ctrl+X in Parralax mode. Ctrl+V adds it and then
        /// replaces it with a fresh copy.
        /// </summary>
        static Parralax ParralaxClip;
        /// <summary>
        /// Position in the F6 and F7 mode cycle, from 0 to 7. UpdateModeSelected turns it into an
        /// EditMode.
        /// </summary>
        static int ModeSelect = 0;
        /// <summary>
        /// Player-count filter for drawing spawns. -1 shows every spawn; 1 to 4 show only spawns
        /// whose flag for that count is set.
        /// </summary>
        static int numberOfPlayers = -1;
        /// <summary>
        /// Message shown by SetFadeWord. fadeWordTime is its remaining alpha: it starts at 1 and
        /// drops by one per second of game time.
        /// </summary>
        static string FadeWord;
        static float fadeWordTime = 0;

        /// <summary>
        /// Step multiplier for wheel edits: 10 while Space is held, otherwise 1. Update sets it
        /// every frame before any handler reads it.
        /// </summary>
        static float scrollMultiplier = 1;

        /// <summary>
        /// Colour of the info text. ChangeTextColor and ChangeTextColorDecrease step it through
        /// colors, with selectedTextColor as the palette index.
        /// </summary>
        static Color textColor = Color.White;

        static int selectedTextColor = 0;

        /// <summary>
        /// Start and end of the Section Copy time range in milliseconds. The handlers keep the end
        /// at least 16 ms past the start whenever it would fall before it.
        /// </summary>
        static float startClipTime = 0;
        static float endClipTime = 1;
        /// <summary>
        /// Whether Section Copy's copy, cut and paste include parallax layers and spawns. D and F
        /// toggle them.
        /// </summary>
        static bool clipParralax = true;
        static bool clipSpawn = true;
        /// <summary>
        /// Section Copy clipboards. Each entry's time is stored relative to startClipTime, so
        /// pasting only has to add the timeline position.
        /// </summary>
        static List<Parralax> CopiedParralax = new List<Parralax>();
        static List<Spawn> CopiedSpawn = new List<Spawn>();
        /// <summary>
        /// Length in milliseconds of the last copied or cut range. Ctrl+B pushes later items
        /// forward by this amount before inserting the clipboard.
        /// </summary>
        static float clipTimeDifference = 0;

        /// <summary>
        /// Parallax Paint variances. Each painted layer draws its value uniformly from the base
        /// minus half the variance up to the base plus half. For example, speed 200 with variance
        /// 40 gives 180 up to 220.
        /// </summary>
        static float ParralaxPaintScaleVariance;
        static float ParralaxPaintRotation;
        static float ParralaxPaintRotationVariance;
        static float ParralaxPaintRadiusVariance;
        static float ParralaxPaintSpeedVariance;


        /// <summary>
        /// Off-screen text box for the working path's name. Its callback is SetPathName, and Update
        /// feeds it keystrokes while textEnter is set.
        /// </summary>
        static TextInput PathNameInput = new TextInput(new Vector2(-200, -200), "Main", SetPathName);
        /// <summary>
        /// True while the path name is being typed. Update then only feeds PathNameInput and
        /// returns early, so no other editor key acts until Enter ends the entry.
        /// </summary>
        static bool textEnter = false;



        /// <summary>
        /// Axis lock for Shift-drags of parallax layers. Once one flag is set, only that axis
        /// moves. Releasing Shift clears both at the top of Update, so the next Shift-drag chooses
        /// again.
        /// </summary>
        static bool CommitToY = false;
        static bool CommitToX = false;


        /// <summary>
        /// Grid overlay switch and colour. The grid is drawn only when showGrid is on and GridSize
        /// is above 0. The colour steps through the palette with GridColorIndex.
        /// </summary>
        static bool showGrid = false;
        static Color gridColor = Color.White;
        static int GridColorIndex = 0;


        /// <summary>
        /// Starting Parallax Paint depth and depth variance. The A and S keys keep both between
        /// their clamps, 0.01 to 1 and 0 to 1.
        /// </summary>
        static float ParralaxPaintDepth = .3f;
        static float ParralaxPaintDepthVariance = .03f;
        static float ParralaxPaintScale = 1;
        /// <summary>
        /// Set from the Rage sprite during this class's type initialisation, so
        /// GameManager._Sprites must already hold that entry before any static field of
        /// EditorManager is first used.
        /// </summary>
        static float ParralaxPaintRadius = GameManager._Sprites["Rage"].SpriteMiddle.Length();
        static float ParralaxPaintSpeed = 200;
        /// <summary>
        /// Sprite painted in Parralax Paint mode. L cycles it and resets ParralaxPaintRadius to the
        /// length of the new sprite's SpriteMiddle.
        /// </summary>
        static string ParralaxPaintName = "Rage";







        /// <summary>
        /// Editor modes. Path and Spawn are entered with F11 and F12. Parralax, Music, Warp, Zone,
        /// Dialogue, SectionCopy and ParralaxPaint are reached through the ModeSelect cycle in
        /// UpdateModeSelected.
        /// </summary>
        public enum EditMode
        {
            Path, Spawn, Music, Parralax, ParralaxPaint, Warp, BackgroundEntity, Zone, Dialogue, SectionCopy
        };

        /// <summary>
        /// Returns an array of enum values as a generic object.
        /// This allows you to enumerate over all values in an enum.
        /// </summary>
        /// <param name="enumType">Your enum</param>
        /// <returns>An array of the enum values</returns>
        public static Enum[] GetEnumValues(Type enumType)
        {
            // Only enum types pass, since the BaseType of every enum is System.Enum. Any other
            // type throws.
            if (enumType.BaseType != typeof(Enum))
                throw new Exception("Given type is not an Enum type");

            // An enum's public static fields are exactly its named members, so reading each one
            // with GetValue(null) gives every defined value, boxed as Enum. The array length is
            // the member count, which the AI and weapon cycling uses as its wrap bound.
            var enumFields = enumType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            var enums = new Enum[enumFields.Length];
            for (int i = 0; i < enums.Length; i++)
                enums[i] = (Enum)enumFields[i].GetValue(null);
            return enums;
        }

        public static void ToggleGrid()
        {
            showGrid = !showGrid;
        }

        /// <summary>
        /// Steps the grid colour forward through the palette, wrapping from the last entry to 0. It
        /// reads colors, so init must have run.
        /// </summary>
        public static void IncreaseGridColor()
        {
            GridColorIndex++;
            if (GridColorIndex >= colors.Count)
            {
                GridColorIndex = 0;
            }
            gridColor = colors[GridColorIndex];
        }
        /// <summary>
        /// Steps the grid colour backward, wrapping from 0 to the last palette entry.
        /// </summary>
        public static void DecreaseGridColor()
        {
            GridColorIndex--;
            if (GridColorIndex < 0)
            {
                GridColorIndex = colors.Count - 1;
            }
            gridColor = colors[GridColorIndex];
        }


        /// <summary>
        /// Steps the info text colour forward, wrapping the same way as the grid colour.
        /// </summary>
        public static void ChangeTextColor()
        {
            selectedTextColor++;
            if (selectedTextColor >= colors.Count)
            {
                selectedTextColor = 0;
            }
            textColor = colors[selectedTextColor];
        }

        /// <summary>
        /// Steps the text colour backward, wrapping from 0 to the last palette entry.
        /// </summary>
        public static void ChangeTextColorDecrease()
        {
            selectedTextColor--;
            if (selectedTextColor < 0)
            {
                selectedTextColor = colors.Count - 1;
            }
            textColor = colors[selectedTextColor];
        }

        /// <summary>
        /// Grows the snap grid by 16 px and writes the new size to the Editor menu's GridSize
        /// control. There is no upper limit.
        /// </summary>
        public static void increaseGridSize()
        {
            GridSize += 16;
            GameManager._Menus["Editor"].UpdateControlText("GridSize", GridSize.ToString());
        }

        /// <summary>
        /// Copies every path and level into the XML data classes field by field and serialises them
        /// to Content/LevelsPaths.xml under the application base directory. init reads the same
        /// structure back through TitleContainer, so any field added here also needs its matching
        /// line in init to survive a round trip.
        /// </summary>
        public static void Save()
        {
            MAINXML xml = new MAINXML();
            List<LEVEL> ListOfLevels = new List<LEVEL>();
            List<PATHS> ListOfPaths = new List<PATHS>();

            // Paths are written in list order with their ID and name. init appends them back in
            // the same order, so each path keeps both its index and its ID across a save and load.
            for (int i = 0; i != Paths.Count; i++)
            {
                PATHS newpath = new PATHS();
                List<PATHINGNODE> ListOfPathingNodes = new List<PATHINGNODE>();

                newpath.id = Paths[i].ID;
                newpath.Name = Paths[i].Name;
                // Each node's colour is split into four byte fields (R, G, B, A), and init
                // reassembles it from them.
                for (int j = 0; j != Paths[i].path.Count; j++)
                {
                    PATHINGNODE newpathingnode = new PATHINGNODE();
                    newpathingnode.fade = Paths[i].path[j].fade;
                    newpathingnode.Acceleration = Paths[i].path[j].Acceleration;
                    newpathingnode.fadeRate = Paths[i].path[j].fadeRate;
                    newpathingnode.Weapon = "EnemyWeapon_NoFire";
                    newpathingnode.Speed = Paths[i].path[j].Speed;
                    newpathingnode.turnSpeed = Paths[i].path[j].turnSpeed;
                    newpathingnode.Location = Paths[i].path[j].Location;
                    newpathingnode.LoopNode = Paths[i].path[j].LoopNode;
                    newpathingnode.LoopPath = Paths[i].path[j].LoopPath;
                    newpathingnode.Location = Paths[i].path[j].Location;
                    newpathingnode.Wait = Paths[i].path[j].Wait;
                    newpathingnode.R = Paths[i].path[j].nodeColour.R;
                    newpathingnode.G = Paths[i].path[j].nodeColour.G;
                    newpathingnode.B = Paths[i].path[j].nodeColour.B;
                    newpathingnode.A = Paths[i].path[j].nodeColour.A;
                    newpathingnode.Firing = Paths[i].path[j].Firing;
                    newpathingnode.Collidable = Paths[i].path[j].Collidable;
                    newpathingnode.Invulnerable = Paths[i].path[j].Invulnerable;
                    newpathingnode.Size = Paths[i].path[j].Size;
                    newpathingnode.SizeChange = Paths[i].path[j].SizeChange;
                    newpath.ListOfPathingNodes.Add(newpathingnode);
                }
                ListOfPaths.Add(newpath);
            }
            // Each level's sections are rebuilt as data-class lists and then attached to the LEVEL
            // in one step. Enums such as EnemyWeapon, aiType and particleType are stored as ints
            // and cast back in init.
            for (int i = 0; i != Levels.Count; i++)
            {
                LEVEL newlevel = new LEVEL();
                List<SPAWN> ListOfSpawns = new List<SPAWN>();
                List<PARRALAX> ListOfParralax = new List<PARRALAX>();
                List<COMPILEDSONG> ListOfMusic = new List<COMPILEDSONG>();
                List<WARP> ListOfWarps = new List<WARP>();
                List<ZONE> ListOfZones = new List<ZONE>();
                List<DIALOGUE> ListOfDialogues = new List<DIALOGUE>();


                // Spawns are written with their runtime counters (Spawned, sinceLastSpawn) as well
                // as their settings, and init restores both.
                for (int j = 0; j != Levels[i].Spawns.Count; j++)
                {
                    SPAWN newspawn = new SPAWN();
                    newspawn.Location = Levels[i].Spawns[j].Location;
                    newspawn.NumberOfPlayers = Levels[i].Spawns[j].NumberOfPlayers;
                    newspawn.OnePlayer = Levels[i].Spawns[j].OnePlayer;
                    newspawn.TwoPlayers = Levels[i].Spawns[j].TwoPlayers;
                    newspawn.ThreePlayers = Levels[i].Spawns[j].ThreePlayers;
                    newspawn.FourPlayers = Levels[i].Spawns[j].FourPlayers;
                    newspawn.spawnRate = Levels[i].Spawns[j].spawnRate;
                    newspawn.Spawned = Levels[i].Spawns[j].Spawned;
                    newspawn.sinceLastSpawn = Levels[i].Spawns[j].sinceLastSpawn;
                    newspawn.SpawnAmount = Levels[i].Spawns[j].SpawnAmount;
                    newspawn.Rotate = Levels[i].Spawns[j].Rotate;
                    newspawn.Scale = Levels[i].Spawns[j].Scale;
                    newspawn.speedScale = Levels[i].Spawns[j].speedScale;
                    newspawn.turnScale = Levels[i].Spawns[j].turnScale;
                    // Path and PathIndex both carry the spawn's path index; init reads Path first
                    // and then overwrites it with PathIndex. PathID is saved too, and the
                    // Spawn-mode path cycling resolves paths by ID through
                    // LevelManager.getPathIndexFromID.
                    newspawn.Path = Levels[i].Spawns[j].PathIndex;
                    newspawn.FlipHorizontal = Levels[i].Spawns[j].FlipHorizontal;
                    newspawn.FlipVerticle = Levels[i].Spawns[j].FlipVerticle;
                    newspawn.toSpawn = "Spaceship";
                    newspawn.r = Levels[i].Spawns[j].color.R;
                    newspawn.g = Levels[i].Spawns[j].color.G;
                    newspawn.b = Levels[i].Spawns[j].color.B;
                    newspawn.a = Levels[i].Spawns[j].color.A;

                    newspawn.PathID = Levels[i].Spawns[j].PathID;
                    newspawn.PathIndex = Levels[i].Spawns[j].PathIndex;
                    newspawn.millisecondsElapsed = Levels[i].Spawns[j].millisecondsElapsed;
                    newspawn.totalTime = Levels[i].Spawns[j].totalTime;

                    newspawn.forceCollidable = Levels[i].Spawns[j].forceCollidable;
                    newspawn.forceInvulnerable = Levels[i].Spawns[j].forceInvulnerable;


                    newspawn.EnemyScale = Levels[i].Spawns[j].EnemyScale;
                    newspawn.depth = Levels[i].Spawns[j].depth;


                    newspawn.EnemyWeapon = (int)Levels[i].Spawns[j].EnemyWeapon;
                    newspawn.EnemySprite = Levels[i].Spawns[j].EnemySprite;
                    newspawn.aiType = (int)Levels[i].Spawns[j].aiType;
                    newspawn.AlignWithDirection = Levels[i].Spawns[j].AlignWithDirection;
                    ListOfSpawns.Add(newspawn);
                }
                // Parallax layers keep their timing (startTime, totalTime), placement, spacing,
                // scale and rotation.
                for (int j = 0; j != Levels[i].ParralaxBackground.Count; j++)
                {
                    PARRALAX newparralax = new PARRALAX();
                    newparralax.SpriteName = Levels[i].ParralaxBackground[j].SpriteName;
                    newparralax.Location = Levels[i].ParralaxBackground[j].Location;
                    newparralax.Depth = Levels[i].ParralaxBackground[j].Depth;
                    newparralax.Speed = Levels[i].ParralaxBackground[j].Speed;
                    newparralax.Repeat = Levels[i].ParralaxBackground[j].Repeat;
                    newparralax.startTime = Levels[i].ParralaxBackground[j].startTime;
                    newparralax.totalTime = Levels[i].ParralaxBackground[j].totalTime;
                    newparralax.yOffset = Levels[i].ParralaxBackground[j].yOffset;
                    newparralax.Spacing = Levels[i].ParralaxBackground[j].Spacing;
                    newparralax.Scale = Levels[i].ParralaxBackground[j].Scale;
                    newparralax.rotation = Levels[i].ParralaxBackground[j].rotation;
                    ListOfParralax.Add(newparralax);
                }
                for (int j = 0; j != Levels[i].Music.Count; j++)
                {
                    COMPILEDSONG newsong = new COMPILEDSONG();
                    newsong.name = "DVS Track 1 Demo";
                    newsong.startTime = 0;
                    newsong.fadeOut = Levels[i].Music[j].fadeOut;
                    newsong.fadeInTime = Levels[i].Music[j].fadeInTime;
                    ListOfMusic.Add(newsong);
                }
                // Warps refer to their destination by LevelID rather than by index, so reordering
                // Levels does not change where a warp points.
                for (int j = 0; j != Levels[i].Warps.Count; j++)
                {
                    WARP newwarp = new WARP();
                    newwarp.BranchIn = Levels[i].Warps[j].BranchIn;
                    newwarp.BranchOut = Levels[i].Warps[j].BranchOut;
                    newwarp.Destination = Levels[i].Warps[j].Destination;
                    newwarp.TokenRequirements = Levels[i].Warps[j].TokenRequirements;
                    newwarp.WarpTime = Levels[i].Warps[j].WarpTime;
                    ListOfWarps.Add(newwarp);
                }
                for (int j = 0; j != Levels[i].Zones.Count; j++)
                {
                    ZONE newzone = new ZONE();
                    newzone.Location = Levels[i].Zones[j].Location;
                    newzone.radius = Levels[i].Zones[j].radius;
                    newzone.speed = Levels[i].Zones[j].speed;
                    newzone.startTime = Levels[i].Zones[j].startTime;
                    newzone.tokenValue = Levels[i].Zones[j].tokenValue;
                    newzone.totalTime = Levels[i].Zones[j].totalTime;
                    newzone.particleType = (int)Levels[i].Zones[j].particleType;
                    ListOfZones.Add(newzone);
                }
                // Dialogues are saved and loaded here. Update has no Dialogue branch, so in
                // Dialogue mode only the shared keys at the end of Update act.
                for (int j = 0; j != Levels[i].Dialogues.Count; j++)
                {
                    DIALOGUE newdialogue = new DIALOGUE();
                    newdialogue.ActorName = Levels[i].Dialogues[j].ActorName;
                    newdialogue.speechRate = Levels[i].Dialogues[j].speechRate;
                    newdialogue.startTime = Levels[i].Dialogues[j].startTime;
                    newdialogue.Text = Levels[i].Dialogues[j].Text;
                    ListOfDialogues.Add(newdialogue);
                }
                // The six finished lists are attached to the level before it is added, and
                // Background is written as 0, as init also sets on load.
                newlevel.ListOfSpawns = ListOfSpawns;
                newlevel.ListOfParralaxBackground = ListOfParralax;
                newlevel.ListOfMusic = ListOfMusic;
                newlevel.ListOfWarps = ListOfWarps;
                newlevel.ListOfZones = ListOfZones;
                newlevel.ListOfDialogues = ListOfDialogues;
                newlevel.Background = 0;
                newlevel.LevelID = Levels[i].LevelID;
                ListOfLevels.Add(newlevel);

            }
            xml.ListOfLevels = ListOfLevels;
            xml.ListofPaths = ListOfPaths;
            // File.Create replaces any existing file. The empty default namespace given to
            // XmlSerializer is the same one init uses for reading.
            using (Stream stream = File.Create(System.IO.Path.Combine(AppContext.BaseDirectory, "Content", "LevelsPaths.xml")))
                new XmlSerializer(typeof(MAINXML), "").Serialize(stream, xml);
        }



        public static void SaveHighScoresXboxTest()
        {
            HIGHSCORES xml = new HIGHSCORES();
            List<HIGHSCORE> Scores = new List<HIGHSCORE>();
            for (int i = 0; i != GameManager._ListOfHighScores.Count; i++)
            {
                HIGHSCORE newscore = new HIGHSCORE();

                newscore.GamerTag = GameManager._ListOfHighScores[i].GamerTag;
                newscore.LevelName = GameManager._ListOfHighScores[i].LevelName;
                newscore.Score = 104;
                Scores.Add(newscore);
            }
            xml.ListHighScores = Scores;
        }



        /// <summary>
        /// Shrinks the grid by 16 px, stopping at 0, which turns snapping off. The new size is
        /// written to the Editor menu.
        /// </summary>
        public static void decreaseGridSize()
        {
            GridSize -= 16;
            if (GridSize < 0)
            {
                GridSize = 0;
            }
            GameManager._Menus["Editor"].UpdateControlText("GridSize", GridSize.ToString());
        }
        /// <summary>
        /// Moves one step forward through the eight level modes, wrapping from 7 to 0, and applies
        /// the result. It does nothing in Path mode.
        /// </summary>
        public static void increseModeSelect()
        {
            if (Mode != EditMode.Path)
            {
                if (ModeSelect < 7)
                {
                    ModeSelect++;
                }
                else
                {
                    ModeSelect = 0;
                }
                UpdateModeSelected();
            }
        }

        /// <summary>
        /// Moves one step backward through the level modes, wrapping from 0 to 7. It does nothing
        /// in Path mode.
        /// </summary>
        public static void decreaseModeSelect()
        {
            if (Mode != EditMode.Path)
            {
                if (ModeSelect > 0)
                {
                    ModeSelect--;
                }
                else
                {
                    ModeSelect = 7;
                }
                UpdateModeSelected();
            }
        }
        /// <summary>
        /// Selects the next level, wrapping to 0. The spawn and parallax selections are cleared and
        /// music reset to 0, because their indices belong to the previous level's lists. The Editor
        /// menu labels are refreshed, and every spawn map of the new level is regenerated so its
        /// paths draw correctly.
        /// </summary>
        public static void increaseLevelSelect()
        {
            SelectedLevel++;
            selectedParralax = -1;
            SelectedSpawn = -1;
            selectedMusic = 0;
            if (SelectedLevel >= Levels.Count)
            {
                SelectedLevel = 0;
            }
            GameManager._Menus["Editor"].UpdateControlText("CurrentLevel", SelectedLevel.ToString());
            GameManager._Menus["Editor"].UpdateControlText("LevelName", Levels[SelectedLevel].LevelID.ToString());

            for (int i = 0; i != Levels[SelectedLevel].Spawns.Count; i++)
            {
                Levels[SelectedLevel].Spawns[i].GenerateSpawnMap();
            }
        }
        /// <summary>
        /// Same as increaseLevelSelect, but steps backward, wrapping from 0 to the last level.
        /// </summary>
        public static void decreaseLevelSelect()
        {
            SelectedLevel--;
            selectedParralax = -1;
            SelectedSpawn = -1;
            selectedMusic = 0;
            if (SelectedLevel < 0)
            {
                SelectedLevel = Levels.Count - 1;
            }
            GameManager._Menus["Editor"].UpdateControlText("CurrentLevel", SelectedLevel.ToString());
            GameManager._Menus["Editor"].UpdateControlText("LevelName", Levels[SelectedLevel].LevelID.ToString());

            for (int i = 0; i != Levels[SelectedLevel].Spawns.Count; i++)
            {
                Levels[SelectedLevel].Spawns[i].GenerateSpawnMap();
            }
        }


        /// <summary>
        /// Applies ModeSelect: 0 Spawn, 1 Parralax, 2 Music, 3 Warp, 4 Zone, 5 Dialogue, 6
        /// SectionCopy, 7 ParralaxPaint. It writes the mode name to the Editor menu's Mode control,
        /// which Update reads back for the fade message. The spawn and parallax selections are
        /// cleared first, so no stale index carries into the new mode.
        /// </summary>
        public static void UpdateModeSelected()
        {
            selectedParralax = -1;
            SelectedSpawn = -1;

            switch (ModeSelect)
            {
                case 0:
                    Mode = EditMode.Spawn;
                    GameManager._Menus["Editor"].UpdateControlText("Mode", "Spawn");
                    break;

                case 1:
                    Mode = EditMode.Parralax;
                    GameManager._Menus["Editor"].UpdateControlText("Mode", "Parralax");
                    break;
                case 2:
                    Mode = EditMode.Music;
                    GameManager._Menus["Editor"].UpdateControlText("Mode", "Music");
                    break;
                case 3:
                    Mode = EditMode.Warp;
                    GameManager._Menus["Editor"].UpdateControlText("Mode", "Warp");
                    break;
                case 4:
                    Mode = EditMode.Zone;
                    GameManager._Menus["Editor"].UpdateControlText("Mode", "Zone");
                    break;
                case 5:
                    Mode = EditMode.Dialogue;
                    GameManager._Menus["Editor"].UpdateControlText("Mode", "Dialogue");
                    break;
                case 6:
                    Mode = EditMode.SectionCopy;
                    GameManager._Menus["Editor"].UpdateControlText("Mode", "Section Copy");
                    break;
                case 7:
                    Mode = EditMode.ParralaxPaint;
                    GameManager._Menus["Editor"].UpdateControlText("Mode", "Parralax Pain");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Steps the filter through -1, 1, 2, 3, 4. From -1 the increment gives 0, which is bumped
        /// to 1, and 4 is the cap, so pressing again at 4 leaves it at 4.
        /// </summary>
        public static void IncreasePlayers()
        {
            numberOfPlayers++;
            if (numberOfPlayers > 4)
            {
                numberOfPlayers = 4;
            }
            if (numberOfPlayers == 0)
            {
                numberOfPlayers = 1;
            }
            if (numberOfPlayers == -1)
            {
                GameManager._Menus["Editor"].UpdateControlText("Players", "All Player formats");
            }
            else if (numberOfPlayers == 1)
            {
                GameManager._Menus["Editor"].UpdateControlText("Players", numberOfPlayers.ToString() + " Player");
            }
            else
            {
                GameManager._Menus["Editor"].UpdateControlText("Players", numberOfPlayers.ToString() + " Players");
            }
        }

        /// <summary>
        /// Steps back through the same sequence. From 1 the decrement gives 0, which becomes -1,
        /// meaning all formats; below -1 is clamped back to -1.
        /// </summary>
        public static void DecreasePlayers()
        {
            numberOfPlayers--;
            if (numberOfPlayers < -1)
            {
                numberOfPlayers = -1;
            }
            if (numberOfPlayers == 0)
            {
                numberOfPlayers = -1;
            }

            if (numberOfPlayers == -1)
            {
                GameManager._Menus["Editor"].UpdateControlText("Players", "All Player formats");
            }
            else if (numberOfPlayers == 1)
            {
                GameManager._Menus["Editor"].UpdateControlText("Players", numberOfPlayers.ToString() + " Player");
            }
            else
            {
                GameManager._Menus["Editor"].UpdateControlText("Players", numberOfPlayers.ToString() + " Players");
            }
        }

        /// <summary>
        /// Copies the Editor menu's LevelName text into the selected level's LevelID. Warp
        /// destinations match levels by this ID.
        /// </summary>
        public static void SetLevelName()
        {
            Levels[SelectedLevel].LevelID = GameManager._Menus["Editor"].GetControlText("LevelName");
        }

        /// <summary>
        /// Appends a default level and makes it current. Selections are cleared and music reset so
        /// no index refers into another level, and the menu labels are refreshed.
        /// </summary>
        public static void NewLevel()
        {
            Levels.Add(new Level());
            SelectedLevel = Levels.Count - 1;
            selectedParralax = -1;
            SelectedSpawn = -1;
            selectedMusic = 0;
            GameManager._Menus["Editor"].UpdateControlText("CurrentLevel", SelectedLevel.ToString());
            GameManager._Menus["Editor"].UpdateControlText("LevelName", Levels[SelectedLevel].LevelID.ToString());
        }

        /// <summary>
        /// Each read moves the text cursor down 15 px before returning it, so successive DrawString
        /// calls stack downward. After resetStartDraw(475), the first line lands at 490 and the
        /// next at 505.
        /// </summary>
        public static float StartDraw
        {
            get
            {
                startDraw += 15;
                return startDraw;
            }
        }
        /// <summary>
        /// Sets the base for the next StartDraw read. Each key-label column calls it with the same
        /// base as its value column, so labels and values share rows.
        /// </summary>
        public static void resetStartDraw(float where)
        {
            startDraw = where;
        }
        /// <summary>
        /// Copies the typed name into the working path. Update calls it every frame while textEnter
        /// is set, and PathNameInput also holds it as its callback.
        /// </summary>
        public static void SetPathName()
        {
            Paths[workingPath].Name = PathNameInput.Text;
        }
        /// <summary>
        /// Loads high scores and then the level and path file, undoing Save's conversion, and hands
        /// the resulting lists to LevelManager. It then creates the cursor and node sprites, the
        /// template node and the colour palette, appends an empty path, and sets workingPath to 0.
        /// It must run before Update, Draw or any colour-cycling method.
        /// </summary>
        public static void init()
        {
            List<HighScores> HighScoreList = new List<HighScores>();

            HIGHSCORES XMLHighScore = new HIGHSCORES();


            XmlSerializer xmlser = new XmlSerializer(typeof(HIGHSCORES), "");
            Stream stre = TitleContainer.OpenStream(@"Content\HighScores.xml");
            StreamReader sr = new StreamReader(stre);
            // A high-score stream shorter than 50 bytes is treated as holding no scores and is
            // skipped, leaving GameManager._ListOfHighScores as it was.
            if (stre.Length >= 50)
            {
                XMLHighScore = (HIGHSCORES)xmlser.Deserialize(sr);

                // Each stored score becomes a HighScores entry, and the finished list replaces the
                // game's list in one assignment.
                for (int i = 0; i != XMLHighScore.ListHighScores.Count; i++)
                {
                    HighScores newhighscore = new HighScores();

                    newhighscore.GamerTag = XMLHighScore.ListHighScores[i].GamerTag;
                    newhighscore.LevelName = XMLHighScore.ListHighScores[i].LevelName;
                    newhighscore.Score = XMLHighScore.ListHighScores[i].Score;
                    HighScoreList.Add(newhighscore);
                }
                GameManager._ListOfHighScores = HighScoreList;
            }
            sr.Close();


            MAINXML loadxmlpaths = new MAINXML();

            XmlSerializer xmlser1 = new XmlSerializer(typeof(MAINXML), "");
            Stream stre1 = TitleContainer.OpenStream(@"Content\LevelsPaths.xml");
            StreamReader sr1 = new StreamReader(stre1);
            // The level file uses the same 50-byte threshold. Below it, the else branch starts the
            // editor with a single empty level.
            if (stre1.Length >= 50)
            {
                loadxmlpaths = (MAINXML)xmlser1.Deserialize(sr1);
                // Set once any loaded path has at least one node. Levels are read from the file
                // only when it is set.
                bool usenodes = false;
                // Paths are rebuilt in file order, so each one keeps the index and ID it was saved
                // with, which spawns refer to.
                for (int i = 0; i != loadxmlpaths.ListofPaths.Count; i++)
                {
                    PathClass newpath = new PathClass();

                    newpath.ID = loadxmlpaths.ListofPaths[i].id;
                    newpath.Name = loadxmlpaths.ListofPaths[i].Name;
                    for (int j = 0; j != loadxmlpaths.ListofPaths[i].ListOfPathingNodes.Count; j++)
                    {
                        usenodes = true;

                        PathingNode newnode = new PathingNode();

                        newnode.fade = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].fade;
                        newnode.Acceleration = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].Acceleration;
                        newnode.fadeRate = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].fadeRate;
                        newnode.Location = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].Location;
                        newnode.LoopNode = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].LoopNode;
                        newnode.LoopPath = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].LoopPath;
                        newnode.nodeColour.R = (byte)loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].R;
                        newnode.nodeColour.A = (byte)loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].A;
                        newnode.nodeColour.B = (byte)loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].B;
                        newnode.nodeColour.G = (byte)loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].G;
                        newnode.Speed = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].Speed;
                        newnode.turnSpeed = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].turnSpeed;
                        newnode.Wait = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].Wait;
                        newnode.Firing = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].Firing;
                        newnode.Invulnerable = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].Invulnerable;
                        newnode.Collidable = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].Collidable;
                        newnode.Size = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].Size;
                        newnode.SizeChange = loadxmlpaths.ListofPaths[i].ListOfPathingNodes[j].SizeChange;
                        // The saved Weapon text is not read back; every loaded node gets a fresh
                        // EnemyWeapon_NoFire.
                        newnode.Weapon = new EnemyWeapon_NoFire();

                        newpath.path.Add(newnode);
                    }
                    Paths.Add(newpath);
                }
                // The highest loaded path ID is passed to PathClass.SetHighestIDOnLoad. Max throws
                // on an empty list, so this step expects the file to hold at least one path.
                List<int> ints = new List<int>();
                for (int i = 0; i != Paths.Count; i++)
                {
                    ints.Add(Paths[i].ID);
                }
                PathClass.SetHighestIDOnLoad(ints.Max());

                if (usenodes)
                {
                    // Each level is rebuilt section by section from the file's lists and appended
                    // to Levels in file order.
                    for (int i = 0; i != loadxmlpaths.ListOfLevels.Count; i++)
                    {
                        Level newlevel = new Level();
                        // A null section list is skipped, leaving that part of the new level as
                        // its constructor made it.
                        if (loadxmlpaths.ListOfLevels[i].ListOfSpawns != null)
                        {
                            for (int j = 0; j != loadxmlpaths.ListOfLevels[i].ListOfSpawns.Count; j++)
                            {
                                Spawn newspawn = new Spawn();

                                newspawn.color.R = (byte)loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].r;
                                newspawn.color.G = (byte)loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].g;
                                newspawn.color.A = (byte)loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].a;
                                newspawn.color.B = (byte)loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].b;
                                newspawn.FlipHorizontal = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].FlipHorizontal;
                                newspawn.FlipVerticle = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].FlipVerticle;
                                newspawn.FourPlayers = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].FourPlayers;
                                newspawn.Location = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].Location;
                                newspawn.NumberOfPlayers = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].NumberOfPlayers;
                                newspawn.OnePlayer = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].OnePlayer;
                                // PathIndex is set from Path here and overwritten from PathIndex
                                // below. Save writes the same value to both.
                                newspawn.PathIndex = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].Path;
                                newspawn.Rotate = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].Rotate;
                                newspawn.Scale = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].Scale;
                                newspawn.sinceLastSpawn = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].sinceLastSpawn;
                                newspawn.SpawnAmount = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].SpawnAmount;
                                newspawn.Spawned = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].Spawned;
                                newspawn.spawnRate = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].spawnRate;
                                newspawn.speedScale = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].speedScale;
                                newspawn.ThreePlayers = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].ThreePlayers;
                                newspawn.turnScale = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].turnScale;
                                newspawn.TwoPlayers = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].TwoPlayers;
                                newspawn.millisecondsElapsed = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].millisecondsElapsed;
                                newspawn.totalTime = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].totalTime;
                                newspawn.PathID = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].PathID;
                                newspawn.PathIndex = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].PathIndex;


                                newspawn.forceCollidable = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].forceCollidable;
                                newspawn.forceInvulnerable = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].forceInvulnerable;


                                newspawn.EnemyScale = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].EnemyScale;
                                newspawn.depth = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].depth;

                                // The stored ints are cast back to WeaponIndex and AIType.
                                newspawn.EnemyWeapon = (WeaponIndex)loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].EnemyWeapon;
                                newspawn.aiType = (AIType)loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].aiType;
                                newspawn.EnemySprite = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].EnemySprite;
                                newspawn.AlignWithDirection = loadxmlpaths.ListOfLevels[i].ListOfSpawns[j].AlignWithDirection;
                                newlevel.Spawns.Add(newspawn);
                            }
                        }

                        if (loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground != null)
                        {
                            for (int j = 0; j != loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground.Count; j++)
                            {
                                Parralax newparralax = new Parralax(loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].SpriteName);
                                newparralax.SpriteName = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].SpriteName;
                                newparralax.Depth = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].Depth;
                                newparralax.Location = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].Location;
                                newparralax.Repeat = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].Repeat;
                                newparralax.Speed = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].Speed;
                                newparralax.startTime = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].startTime;
                                newparralax.totalTime = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].totalTime;
                                newparralax.yOffset = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].yOffset;
                                newparralax.Spacing = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].Spacing;
                                newparralax.Scale = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].Scale;
                                newparralax.rotation = loadxmlpaths.ListOfLevels[i].ListOfParralaxBackground[j].rotation;
                                newlevel.ParralaxBackground.Add(newparralax);
                            }
                        }
                        if (loadxmlpaths.ListOfLevels[i].ListOfMusic != null)
                        {
                            for (int j = 0; j != loadxmlpaths.ListOfLevels[i].ListOfMusic.Count; j++)
                            {
                                CompiledSong newsong = new CompiledSong();
                                newsong.name = loadxmlpaths.ListOfLevels[i].ListOfMusic[j].name;
                                newsong.startTime = loadxmlpaths.ListOfLevels[i].ListOfMusic[j].startTime;
                                newsong.fadeInTime = loadxmlpaths.ListOfLevels[i].ListOfMusic[j].fadeInTime;
                                newsong.fadeOut = loadxmlpaths.ListOfLevels[i].ListOfMusic[j].fadeOut;
                                newlevel.Music.Add(newsong);
                            }
                        }
                        if (loadxmlpaths.ListOfLevels[i].ListOfWarps != null)
                        {
                            for (int j = 0; j != loadxmlpaths.ListOfLevels[i].ListOfWarps.Count; j++)
                            {
                                Warp newwarp = new Warp();
                                newwarp.BranchIn = loadxmlpaths.ListOfLevels[i].ListOfWarps[j].BranchIn;
                                newwarp.BranchOut = loadxmlpaths.ListOfLevels[i].ListOfWarps[j].BranchOut;
                                newwarp.Destination = loadxmlpaths.ListOfLevels[i].ListOfWarps[j].Destination;
                                newwarp.TokenRequirements = loadxmlpaths.ListOfLevels[i].ListOfWarps[j].TokenRequirements;
                                newwarp.WarpTime = loadxmlpaths.ListOfLevels[i].ListOfWarps[j].WarpTime;
                                newlevel.Warps.Add(newwarp);
                            }
                        }
                        if (loadxmlpaths.ListOfLevels[i].ListOfZones != null)
                        {
                            for (int j = 0; j != loadxmlpaths.ListOfLevels[i].ListOfZones.Count; j++)
                            {
                                Zone newzone = new Zone();
                                newzone.Location = loadxmlpaths.ListOfLevels[i].ListOfZones[j].Location;
                                newzone.radius = loadxmlpaths.ListOfLevels[i].ListOfZones[j].radius;
                                newzone.speed = loadxmlpaths.ListOfLevels[i].ListOfZones[j].speed;
                                newzone.startTime = loadxmlpaths.ListOfLevels[i].ListOfZones[j].startTime;
                                newzone.tokenValue = loadxmlpaths.ListOfLevels[i].ListOfZones[j].tokenValue;
                                newzone.totalTime = loadxmlpaths.ListOfLevels[i].ListOfZones[j].totalTime;
                                newzone.particleType = (ZoneParticle)loadxmlpaths.ListOfLevels[i].ListOfZones[j].particleType;
                                newlevel.Zones.Add(newzone);
                            }
                        }
                        if (loadxmlpaths.ListOfLevels[i].ListOfDialogues != null)
                        {
                            for (int j = 0; j != loadxmlpaths.ListOfLevels[i].ListOfDialogues.Count; j++)
                            {
                                Dialogue newdialogue = new Dialogue();
                                newdialogue.ActorName = loadxmlpaths.ListOfLevels[i].ListOfDialogues[j].ActorName;
                                newdialogue.speechRate = loadxmlpaths.ListOfLevels[i].ListOfDialogues[j].speechRate;
                                newdialogue.startTime = loadxmlpaths.ListOfLevels[i].ListOfDialogues[j].startTime;
                                newdialogue.Text = loadxmlpaths.ListOfLevels[i].ListOfDialogues[j].Text;
                                newlevel.Dialogues.Add(newdialogue);
                            }
                        }

                        newlevel.Background = 0;


                        // A null LevelID keeps whatever ID the Level constructor gave.
                        if (loadxmlpaths.ListOfLevels[i].LevelID != null)
                        {
                            newlevel.LevelID = loadxmlpaths.ListOfLevels[i].LevelID;
                        }
                        Levels.Add(newlevel);
                    }
                    // If the file held no levels, one default level with a starfield parallax
                    // layer is created, so index 0 is valid for SelectedLevel.
                    if (Levels.Count <= 0)
                    {
                        Levels.Add(new Level());
                        Levels[0].ParralaxBackground.Add(new Parralax("Parallax_Starfield", .2f, -1, 0f));
                    }

                    // LevelManager receives the same list objects, not copies, so edits made here
                    // are what a test run started from the editor plays.
                    LevelManager.Levels = Levels;
                    LevelManager.Paths = Paths;


                }
                sr1.Close();
            }
            else
            {
                sr1.Close();
                // A short or empty level file still produces one empty level, so
                // Levels[SelectedLevel] is valid. The lists are then shared with LevelManager as
                // in the main branch.
                Levels.Add(new Level());
                LevelManager.Levels = Levels;
                LevelManager.Paths = Paths;
            }
            // Editor resources are built after loading on both branches, so they are never skipped
            // by the 50-byte check.
            pointer = new AnimationFlyWeight("pFire");
            vertex = new AnimationFlyWeight("PathVertex");
            colors = new List<Color>();
            // Template for every node placed by clicking in Path mode.
            pathingNode = new PathingNode(Vector2.Zero, 10, new EnemyWeapon_NoFire(), false, 0.06283186f, 10, false);
            // An empty path is appended at the end of Paths, while workingPath is set to 0, the
            // first path in the list.
            Paths.Add(new PathClass());
            workingPath = 0;
            // The palette order here is the wrap order for every colour control.
            colors.Add(Color.White);
            colors.Add(Color.Black);
            colors.Add(Color.Red);
            colors.Add(Color.Purple);
            colors.Add(Color.Pink);
            colors.Add(Color.Yellow);
            colors.Add(Color.Green);
            colors.Add(Color.Blue);
            colors.Add(Color.Orange);
            colors.Add(Color.Magenta);
            colors.Add(Color.Lime);
            colors.Add(Color.Cyan);
            colors.Add(Color.Brown);
        }

        /// <summary>
        /// Removes every live enemy through EntityManager.Remove. Edits that change what a spawn or
        /// path produces call it so the preview enemies of the old setup vanish before the new ones
        /// appear.
        /// </summary>
        public static void DestroyEnemies()
        {
            foreach (EnemyEntity ent in EntityManager.Enemies)
            {
                EntityManager.Remove(ent);
            }
        }

        /// <summary>
        /// Rebuilds the preview at the timeline position, then starts the selected level in the
        /// game from there. The GameTime carries the timeline as its total time with zero elapsed
        /// time; the int cast drops fractional milliseconds.
        /// </summary>
        public static void StartSelectedLevelAtTime()
        {
            if (Levels.Count > 0)
            {

                JumpToTime();
                GameTime GT = new GameTime(new TimeSpan(0, 0, 0, 0, (int)millisecondsElapsed), new TimeSpan());
                GameManager.StartInProgressLevel(Levels[SelectedLevel], GT);
            }
        }

        /// <summary>
        /// Returns from a test run. Entities are paused, the game state goes back to InEditor, the
        /// game is ended, and the preview is rebuilt at the current timeline time.
        /// </summary>
        public static void BackToTheEditor()
        {
            EntityManager.pause = true;
            GameManager.State = GameState.InEditor;
            GameManager.endGame();
            JumpToTime();
        }

        /// <summary>
        /// Runs one editor frame. Text entry short-circuits everything. Otherwise global keys are
        /// handled, the mouse is sampled and snapped, and the current mode's branch edits its data.
        /// Shared controls run last: timeline scroll, time step, mode cycling, delete and enter
        /// timers, grid size, and the fade message.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            #region stuuf

            // Releasing Shift frees the parallax drag axis, so the next Shift-drag can choose
            // again.
            if (!_Keyboard.KeyDown(Keys.LeftShift))
            {
                CommitToX = false;
                CommitToY = false;
            }

            // While the path name is being typed, nothing else is handled. Enter ends entry; on
            // any other frame the text box takes input and the text is copied into the working
            // path.
            if (textEnter)
            {
                if (_Keyboard.KeyPress(Keys.Enter))
                {
                    textEnter = false;
                    _Keyboard.Update();
                    return;
                }
                PathNameInput.doInput();
                SetPathName();
                return;
            }





            // Space multiplies every wheel step by 10 for this frame.
            if (_Keyboard.KeyDown(Keys.Space))
            {
                scrollMultiplier = 10;
            }
            else
            {
                scrollMultiplier = 1;
            }
            // Escape closes the Editor menu when it is both active and selected, and otherwise
            // enables it.
            if (_Keyboard.KeyPress(Keys.Escape))
            {
                if (GameManager._Menus["Editor"].Active && GameManager._Menus["Editor"].selected)
                {
                    GameManager._Menus["Editor"].Deactivate();
                }
                else
                {
                    GameManager._Menus["Editor"].Enable();
                }
            }
            // F11 enters Path mode from any level mode. Preview enemies are cleared and entities
            // unpaused so new enemies can fly the path. The first path becomes the working path
            // with no node carried, and its name is loaded into the text box.
            if (_Keyboard.KeyPress(Keys.F11) && Mode != EditMode.Path)
            {
                Mode = EditMode.Path;
                DestroyEnemies();
                selectedColor = 0;
                EntityManager.pause = false;
                workingPath = 0;
                workingNode = -1;
                if (Paths.Count > 0)
                {
                    PathNameInput.Text = Paths[workingPath].Name;
                }
            }

            // F12 enters Spawn mode. The cleanup below runs when coming from any other mode,
            // including the level modes, and is skipped when Spawn is already active.
            if (_Keyboard.KeyPress(Keys.F12))
            {
                DestroyEnemies();
                if (Mode != EditMode.Spawn)
                {

                    // The working path is moved so its first node sits at the origin, the same
                    // shift the path-switching keys apply before leaving a path.
                    if (Paths[workingPath].path.Count > 0)
                    {
                        Vector2 Offset = Paths[workingPath].path[0].Location;
                        for (int i = 0; i != Paths[workingPath].path.Count; i++)
                        {
                            Paths[workingPath].path[i].Location -= Offset;
                        }
                    }
                    if (Levels[SelectedLevel].Spawns.Count > 0 && SelectedSpawn >= 0)
                    {
                        selectedColor = 0;
                    }

                    // Paths with fewer than two nodes are dropped. The index is stepped back after
                    // each removal, so the path that moved into its slot is checked next.
                    for (int i = 0; i < Paths.Count; i++)
                    {
                        if (Paths[i].path.Count < 2)
                        {
                            Paths.RemoveAt(i);
                            i--;
                        }


                    }

                    // Every spawn map of the selected level is rebuilt, since removing paths
                    // shifts the index of later paths and the paths themselves may have changed.
                    for (int i = 0; i != Levels[SelectedLevel].Spawns.Count; i++)
                    {
                        Levels[SelectedLevel].Spawns[i].GenerateSpawnMap();
                    }

                    GameManager._Menus["Editor"].UpdateControlText("LevelName", Levels[SelectedLevel].LevelID.ToString());
                    // LevelManager gets the pruned list. Entities are paused so the timeline moves
                    // only by scrolling, and the preview is rebuilt at the current time.
                    LevelManager.Paths = Paths;
                    EntityManager.pause = true;
                    JumpToTime();
                }
                Mode = EditMode.Spawn;
            }
            #endregion

            #region normal stuff
            // The previous state is saved before sampling, so button edges and wheel deltas
            // compare consecutive frames.
            mouseLastState = mouseState;
            mouseState = Mouse.GetState();


            MouseLocation = new Vector2(mouseState.X, mouseState.Y);

            // Snapping applies only above 1 px. Because GridSize moves in steps of 16, that means
            // 16 px and larger grids.
            if (GridSize > 1)
            {
                MouseLocation = new Vector2(Maths.GridLock(GridSize, mouseState.X, true), Maths.GridLock(GridSize, mouseState.Y, true));
            }
            #endregion




            switch (Mode)
            {

                // Path mode: build and tune enemy paths while preview enemies fly the working
                // path.
                case EditMode.Path:
                    {// PATH CREATION
                        if (_Keyboard.KeyPress(Keys.OemTilde))
                        {
                            DestroyEnemies();
                        }

                        // lastSpawn accumulates real seconds for the preview spawner below.
                        lastSpawn += (float)gameTime.ElapsedGameTime.TotalSeconds;

                        // The carried node follows the snapped mouse every frame, so a click drops
                        // it exactly where it is drawn.
                        if ((workingPath != -1) && (workingNode != -1))
                        {
                            Paths[workingPath].path[workingNode].Location = MouseLocation;
                        }

                        // Q starts typing a name for the working path.
                        if ((workingPath != -1) && _Keyboard.KeyPress(Keys.Q))
                        {
                            _Keyboard.Update();
                            textEnter = true;
                        }
                        // On a left click edge: with no node carried, a node within 8 px of the
                        // mouse (measured from the node plus vertex.SpriteMiddle) is picked up.
                        // Carrying an inner node, the click drops it in place. Carrying the last
                        // node, the click appends a copy of the template at the mouse and carries
                        // the new one, so repeated clicks extend the path.
                        if (mouseState.LeftButton == ButtonState.Pressed && mouseLastState.LeftButton != ButtonState.Pressed)//make new path
                        {
                            if (workingNode == -1)
                            {
                                int j = 0;
                                if ((workingPath != -1) && (workingPath < Paths.Count))
                                {
                                    j = 0;
                                    foreach (PathingNode nod in Paths[workingPath].path)
                                    {
                                        if (Maths.distance(nod.Location + vertex.SpriteMiddle, MouseLocation) < 8)
                                        {
                                            workingNode = j;
                                            break;
                                        }
                                        else
                                        {
                                            j++;
                                        }

                                    }
                                }


                            }
                            else if (workingNode < Paths[workingPath].path.Count - 1)
                            {
                                workingNode = -1;
                            }
                            else
                            {
                                Paths[workingPath].path.Add(new PathingNode(MouseLocation, pathingNode));
                                workingNode++;
                            }

                            // Fallbacks that make sure the working path exists. If it is empty, it
                            // is seeded with two nodes at the mouse and the second is carried, so
                            // the first click on an empty path starts a segment.
                            if (Paths.Count == 0)
                            {
                                Paths.Add(new PathClass());
                            }
                            // workingPath equal to the count means one past the end; a new path is
                            // appended to fill that slot.
                            if (workingPath == Paths.Count)
                            {
                                Paths.Add(new PathClass());
                            }
                            if (Paths[workingPath].path.Count == 0)
                            {
                                Paths[workingPath].path.Add(new PathingNode(MouseLocation, pathingNode));
                                Paths[workingPath].path.Add(new PathingNode(MouseLocation, pathingNode));
                                workingNode = 1;
                            }
                        }
                        // On a right click edge, the carried node is deleted. A path left with
                        // exactly one node is removed, and workingPath is clamped to the last
                        // remaining path.
                        if (mouseState.RightButton == ButtonState.Pressed && mouseLastState.RightButton != ButtonState.Pressed)//kill path
                        {
                            if ((workingPath != -1) && (workingNode != -1))
                            {
                                Paths[workingPath].path.RemoveAt(workingNode);
                            }
                            // A path left with one node is deleted, since a single node cannot be
                            // flown; the working path stays on a path that still exists.
                            if ((workingPath != -1) && (Paths[workingPath].path.Count == 1))
                            {
                                Paths.RemoveAt(workingPath);
                                workingPath = Math.Min(workingPath, Paths.Count - 1);
                            }
                            workingNode = -1;
                        }

                        // Preview: an enemy is spawned on the working path every enemyFrequency
                        // seconds, but only if the path has at least two nodes. With
                        // enemyFrequency 0.5 and 1/60 s frames, lastSpawn first exceeds 0.5 on the
                        // 31st frame.
                        if ((Paths.Count > 0) && (lastSpawn > enemyFrequency) && (workingPath < Paths.Count) && (Paths[workingPath].path.Count > 1))//enemyspawn
                        {
                            EntityManager.AddEnemyEntity(Paths[workingPath].path, 0);
                            lastSpawn = 0;
                        }

                        // Template edits apply when no node is carried, or when the carried node
                        // is the last, so the next appended node inherits them. When carrying the
                        // last node, the block below also edits that node. Per notch: speed 0.01,
                        // turn speed 0.1π, and fade rate, wait and acceleration 0.1, each floored
                        // at 0.
                        if ((workingNode == -1) || (workingNode == Paths[workingPath].path.Count - 1))
                        {

                            if (_Keyboard.KeyDown(Keys.A))
                            {
                                pathingNode.Speed += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.01f;
                                if (pathingNode.Speed < 0)
                                {
                                    pathingNode.Speed = 0;
                                }
                            }
                            if (_Keyboard.KeyPress(Keys.S))
                            {
                                pathingNode.Firing = !pathingNode.Firing;
                            }
                            if (_Keyboard.KeyPress(Keys.D))
                            {
                                pathingNode.LoopPath = !pathingNode.LoopPath;
                            }
                            if (_Keyboard.KeyDown(Keys.F))
                            {
                                // LoopNode changes by whole notches; integer division by 120 drops
                                // any partial wheel delta.
                                pathingNode.LoopNode += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120;
                            }
                            if (_Keyboard.KeyDown(Keys.G))
                            {
                                // G scrolls the palette, wrapping at either end; a jump of several
                                // notches past an end lands on the first or last colour.
                                selectedColor = selectedColor + (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120;
                                if (selectedColor >= colors.Count)
                                {
                                    selectedColor = 0;
                                }
                                if (selectedColor < 0)
                                {
                                    selectedColor = colors.Count - 1;
                                }
                                pathingNode.nodeColour = colors[selectedColor];
                            }
                            if (_Keyboard.KeyDown(Keys.H))
                            {
                                pathingNode.turnSpeed += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f * (float)Math.PI;
                                if (pathingNode.turnSpeed < 0)
                                {
                                    pathingNode.turnSpeed = 0;
                                }
                            }
                            if (_Keyboard.KeyPress(Keys.J))
                            {
                                pathingNode.fade = !pathingNode.fade;
                            }
                            if (_Keyboard.KeyDown(Keys.K))
                            {
                                pathingNode.fadeRate += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (pathingNode.fadeRate < 0)
                                {
                                    pathingNode.fadeRate = 0;
                                }
                            }
                            if (_Keyboard.KeyDown(Keys.L))
                            {
                                pathingNode.Wait += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (pathingNode.Wait < 0)
                                {
                                    pathingNode.Wait = 0;
                                }
                            }
                            if (_Keyboard.KeyDown(Keys.Z))
                            {
                                pathingNode.Acceleration += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (pathingNode.Acceleration < 0)
                                {
                                    pathingNode.Acceleration = 0;
                                }
                            }
                            if (_Keyboard.KeyPress(Keys.X))
                            {
                                pathingNode.Collidable = !pathingNode.Collidable;
                            }
                            if (_Keyboard.KeyPress(Keys.C))
                            {
                                pathingNode.Invulnerable = !pathingNode.Invulnerable;
                            }


                        }
                        // Edits to the carried node itself. Per notch: speed 0.1, turn speed
                        // 0.01π, and fade rate, wait and acceleration 0.1. B and N exist only
                        // here, for Size and SizeChange, and SizeChange is floored at 0.1.
                        if ((workingPath != -1) && (workingNode != -1))
                        {
                            if (_Keyboard.KeyDown(Keys.A))
                            {
                                Paths[workingPath].path[workingNode].Speed += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Paths[workingPath].path[workingNode].Speed < 0)
                                {
                                    Paths[workingPath].path[workingNode].Speed = 0;
                                }
                            }
                            if (_Keyboard.KeyPress(Keys.S))
                            {
                                Paths[workingPath].path[workingNode].Firing = !Paths[workingPath].path[workingNode].Firing;
                            }
                            if (_Keyboard.KeyPress(Keys.D))
                            {
                                Paths[workingPath].path[workingNode].LoopPath = !Paths[workingPath].path[workingNode].LoopPath;
                            }
                            if (_Keyboard.KeyDown(Keys.F))
                            {
                                Paths[workingPath].path[workingNode].LoopNode += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120;
                            }
                            if (_Keyboard.KeyDown(Keys.G))
                            {
                                selectedColor = selectedColor + (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120;
                                if (selectedColor >= colors.Count)
                                {
                                    selectedColor = 0;
                                }
                                if (selectedColor < 0)
                                {
                                    selectedColor = colors.Count - 1;
                                }
                                Paths[workingPath].path[workingNode].nodeColour = colors[selectedColor];
                            }
                            if (_Keyboard.KeyDown(Keys.H))
                            {
                                Paths[workingPath].path[workingNode].turnSpeed += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.01f * (float)Math.PI;
                                if (Paths[workingPath].path[workingNode].turnSpeed < 0)
                                {
                                    Paths[workingPath].path[workingNode].turnSpeed = 0;
                                }
                            }
                            if (_Keyboard.KeyPress(Keys.J))
                            {
                                Paths[workingPath].path[workingNode].fade = !Paths[workingPath].path[workingNode].fade;
                            }
                            if (_Keyboard.KeyDown(Keys.K))
                            {
                                Paths[workingPath].path[workingNode].fadeRate += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Paths[workingPath].path[workingNode].fadeRate < 0)
                                {
                                    Paths[workingPath].path[workingNode].fadeRate = 0;
                                }
                            }
                            if (_Keyboard.KeyDown(Keys.L))
                            {
                                Paths[workingPath].path[workingNode].Wait += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Paths[workingPath].path[workingNode].Wait < 0)
                                {
                                    Paths[workingPath].path[workingNode].Wait = 0;
                                }
                            }
                            if (_Keyboard.KeyDown(Keys.Z))
                            {
                                Paths[workingPath].path[workingNode].Acceleration += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Paths[workingPath].path[workingNode].Acceleration < 0)
                                {
                                    Paths[workingPath].path[workingNode].Acceleration = 0;
                                }
                            }
                            if (_Keyboard.KeyDown(Keys.B))
                            {
                                Paths[workingPath].path[workingNode].Size += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Paths[workingPath].path[workingNode].Size < 0.1f)
                                {
                                    Paths[workingPath].path[workingNode].Size = 0;
                                }
                            }
                            if (_Keyboard.KeyDown(Keys.N))
                            {
                                Paths[workingPath].path[workingNode].SizeChange += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Paths[workingPath].path[workingNode].SizeChange < 0.1f)
                                {
                                    Paths[workingPath].path[workingNode].SizeChange = .1f;
                                }
                            }
                            if (_Keyboard.KeyPress(Keys.X))
                            {
                                Paths[workingPath].path[workingNode].Collidable = !Paths[workingPath].path[workingNode].Collidable;
                            }
                            if (_Keyboard.KeyPress(Keys.C))
                            {
                                Paths[workingPath].path[workingNode].Invulnerable = !Paths[workingPath].path[workingNode].Invulnerable;
                            }
                        }

                        // Right arrow, with more than one path: the current path is shifted so its
                        // first node is at the origin. The next path, wrapping to 0, becomes
                        // current, preview enemies are cleared, and the new path is centred on
                        // (640, 360) by its bounding box.
                        if (_Keyboard.KeyPress(Keys.Right) && Paths.Count > 1)//next path
                        {
                            if (Paths[workingPath].path.Count > 0)
                            {
                                Vector2 Offset = Paths[workingPath].path[0].Location;
                                foreach (PathingNode p in Paths[workingPath].path)
                                {
                                    p.Location -= Offset;
                                }
                            }
                            workingPath++;
                            if (workingPath >= Paths.Count)
                            {
                                workingPath = 0;
                            }
                            DestroyEnemies();


                            // The bounding box starts from hi (0, 0) and lo (9000, 9000). Nodes
                            // spanning x 0 to 200 and y 0 to 100 give a half extent of (100, 50)
                            // and a shift of (540, 310), which puts the box centre at (640, 360).
                            Vector2 hi = new Vector2(0, 0);
                            Vector2 lo = new Vector2(9000, 9000);
                            foreach (PathingNode p in Paths[workingPath].path)
                            {
                                if (p.Location.X > hi.X)
                                {
                                    hi.X = p.Location.X;
                                }
                                if (p.Location.Y > hi.Y)
                                {
                                    hi.Y = p.Location.Y;
                                }
                                if (p.Location.X < lo.X)
                                {
                                    lo.X = p.Location.X;
                                }
                                if (p.Location.Y < lo.Y)
                                {
                                    lo.Y = p.Location.Y;
                                }
                            }
                            Vector2 halfExtent = (hi - lo) / 2;
                            Vector2 toCentre = new Vector2(640, 360) - (lo + halfExtent);
                            foreach (PathingNode p in Paths[workingPath].path)
                            {
                                p.Location += toCentre;
                            }
                        }
                        // Left arrow does the same, stepping backward and wrapping from 0 to the
                        // last path.
                        if (_Keyboard.KeyPress(Keys.Left) && Paths.Count > 1)//prev path
                        {
                            if (Paths[workingPath].path.Count > 0)
                            {
                                Vector2 Offset = Paths[workingPath].path[0].Location;
                                foreach (PathingNode p in Paths[workingPath].path)
                                {
                                    p.Location -= Offset;
                                }
                            }
                            workingPath--;
                            if (workingPath < 0)
                            {
                                workingPath = Paths.Count - 1;
                            }
                            DestroyEnemies();

                            Vector2 hi = new Vector2(0, 0);
                            Vector2 lo = new Vector2(9000, 9000);
                            foreach (PathingNode p in Paths[workingPath].path)
                            {
                                if (p.Location.X > hi.X)
                                {
                                    hi.X = p.Location.X;
                                }
                                if (p.Location.Y > hi.Y)
                                {
                                    hi.Y = p.Location.Y;
                                }
                                if (p.Location.X < lo.X)
                                {
                                    lo.X = p.Location.X;
                                }
                                if (p.Location.Y < lo.Y)
                                {
                                    lo.Y = p.Location.Y;
                                }
                            }
                            Vector2 halfExtent = (hi - lo) / 2;
                            Vector2 toCentre = new Vector2(640, 360) - (lo + halfExtent);
                            foreach (PathingNode p in Paths[workingPath].path)
                            {
                                p.Location += toCentre;
                            }
                        }
                        // + starts a new path. The carried node is discarded and a path left with
                        // one node is removed. The current path is shifted to the origin, as when
                        // switching paths. Then an empty path is appended and made current, and
                        // the preview is cleared.
                        if (_Keyboard.KeyPress(Keys.OemPlus))//new path
                        {
                            if ((workingPath != -1) && (workingNode != -1))
                            {
                                Paths[workingPath].path.RemoveAt(workingNode);
                            }
                            if ((workingPath != -1) && (Paths[workingPath].path.Count == 1))
                            {
                                Paths.RemoveAt(workingPath);
                                workingPath = Math.Min(workingPath, Paths.Count - 1);
                            }
                            workingNode = -1;

                            if (Paths[workingPath].path.Count > 0)
                            {
                                Vector2 Offset = Paths[workingPath].path[0].Location;
                                foreach (PathingNode p in Paths[workingPath].path)
                                {
                                    p.Location -= Offset;
                                }
                            }


                            Paths.Add(new PathClass());
                            workingPath = Paths.Count - 1;
                            DestroyEnemies();
                        }
                        // Left Ctrl with the wheel sets the preview spawn interval, 0.05 s per
                        // notch.
                        if (_Keyboard.KeyDown(Keys.LeftControl))//Enemy Spawn Frequency
                        {
                            enemyFrequency += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.05f;
                            if (enemyFrequency < 0)
                            {
                                enemyFrequency = 0;
                            }

                        }
                        // Delete, as the second press inside the delete window, empties the
                        // working path when no node is carried. The empty path stays in Paths
                        // until F12 prunes paths with fewer than two nodes.
                        if (_Keyboard.KeyPress(Keys.Delete) && DeleteDelay < 500)//Delete Path
                        {
                            if ((workingPath != -1) && (workingNode == -1))
                            {
                                Paths[workingPath].path.Clear();
                            }
                            workingNode = -1;
                        }
                        break;
                    }


                // Spawn mode: place and tune spawns, each of which sends enemies along a path from
                // its start time.
                case EditMode.Spawn:
                    {//SPAWNING
                        // The timeline advances with real time only while entities are unpaused,
                        // which F12 turns off.
                        if (!EntityManager.pause)
                        {
                            millisecondsElapsed += (float)gameTime.ElapsedGameTime.Milliseconds;
                        }
                        // + adds a spawn at screen centre at the current time and selects it. Its
                        // map is built and it is jumped to now so it shows at once.
                        if (_Keyboard.KeyPress(Keys.OemPlus))//new spawn
                        {
                            Levels[SelectedLevel].Spawns.Add(new Spawn(new Vector2(640, 360), 0, 1, 0, 4, .5f, millisecondsElapsed));
                            SelectedSpawn = Levels[SelectedLevel].Spawns.Count - 1;
                            Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                            Levels[SelectedLevel].Spawns[SelectedSpawn].JumpToTime(millisecondsElapsed);




                        }
                        // The edits below need a selected spawn; otherwise the else branch lets a
                        // click select one.
                        if (SelectedSpawn >= 0 && Levels[SelectedLevel].Spawns.Count > 0)
                        {

                            // A click edge near any node of the spawn's adjusted path starts a
                            // drag. startDrag keeps that node's offset from the spawn location, so
                            // the spawn does not jump to the cursor.
                            if (mouseState.LeftButton == ButtonState.Pressed && mouseLastState.LeftButton != ButtonState.Pressed)
                            {
                                startDrag = Vector2.Zero;
                                Dragging = false;
                                if ((SelectedSpawn != -1) && (SelectedSpawn < Levels[SelectedLevel].Spawns.Count))
                                {
                                    foreach (PathingNode nod in Levels[SelectedLevel].Spawns[SelectedSpawn].getAdjustedPath())
                                    {
                                        if (Maths.distance(nod.Location + vertex.SpriteMiddle, MouseLocation) < 8)
                                        {
                                            startDrag = nod.Location - Levels[SelectedLevel].Spawns[SelectedSpawn].Location;
                                            Dragging = true;
                                            break;
                                        }

                                    }
                                }


                            }
                            // While dragging, the spawn follows the mouse by the saved offset.
                            // Grabbing a node 50 px right of the spawn and moving to (300, 200)
                            // puts the spawn at (250, 200). Every dragged frame rebuilds the map
                            // and the preview.
                            if (mouseState.LeftButton == ButtonState.Pressed && Dragging)
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].Location = MouseLocation - startDrag;

                                DestroyEnemies();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                JumpToTime();
                            }
                            if (mouseState.LeftButton == ButtonState.Released)
                            {
                                Dragging = false;
                            }





                            // Q changes Scale by 0.01 per notch, with no floor, and rebuilds the
                            // map.
                            if (_Keyboard.KeyDown(Keys.Q))
                            {
                                DestroyEnemies();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].Scale += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.01f;
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                JumpToTime();
                            }

                            // O cycles the spawn's path, and needs more than one path. PathIndex
                            // is first refreshed from PathID, since removals shift indices. It is
                            // then moved by the notches and wrapped, and PathID is reset from the
                            // path now at that index.
                            if (_Keyboard.KeyDown(Keys.O) && Paths.Count > 1)
                            {
                                DestroyEnemies();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].PathIndex = LevelManager.getPathIndexFromID(Levels[SelectedLevel].Spawns[SelectedSpawn].PathID);
                                Levels[SelectedLevel].Spawns[SelectedSpawn].PathIndex +=(int)(( (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f)*scrollMultiplier);
                                if (Levels[SelectedLevel].Spawns[SelectedSpawn].PathIndex > Paths.Count - 1)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].PathIndex = 0;
                                }
                                else if (Levels[SelectedLevel].Spawns[SelectedSpawn].PathIndex < 0)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].PathIndex = Paths.Count - 1;
                                }

                                Levels[SelectedLevel].Spawns[SelectedSpawn].PathID = LevelManager.Paths[Levels[SelectedLevel].Spawns[SelectedSpawn].PathIndex].ID;
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                JumpToTime();
                            }
                            // During rotation, Rotate is the angle from adjusted-path node 1 to
                            // the mouse minus the starting angle. This needs paths of at least two
                            // nodes, which F12's pruning leaves in Paths.
                            if (rotateHold)
                            {
                                DestroyEnemies();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].Rotate = Maths.angle(Levels[SelectedLevel].Spawns[SelectedSpawn].getAdjustedPath()[1].Location, MouseLocation) - startRotate;
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                JumpToTime();
                            }


                            // W plus a left click edge starts rotation, capturing the starting
                            // angle from node 1.
                            if (mouseState.LeftButton == ButtonState.Pressed && mouseLastState.LeftButton != ButtonState.Pressed && !rotateHold && _Keyboard.KeyDown(Keys.W))//initial rotate click
                            {
                                startRotate = Maths.angle(Levels[SelectedLevel].Spawns[SelectedSpawn].getAdjustedPath()[1].Location, MouseLocation);
                                rotateHold = true;
                            }

                            if (mouseState.LeftButton == ButtonState.Released)
                            {
                                rotateHold = false;
                            }
                            // Holding the right button deselects the spawn and ends rotation. With
                            // SelectedSpawn at -1, Draw skips the spawn panel.
                            if (mouseState.RightButton == ButtonState.Pressed)
                            {
                                SelectedSpawn = -1;
                                rotateHold = false;
                            }
                            // E with the left button held moves the spawn straight to the mouse
                            // and rebuilds it.
                            if (_Keyboard.KeyDown(Keys.E) && mouseState.LeftButton == ButtonState.Pressed)
                            {
                                DestroyEnemies();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].Location = MouseLocation;
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                JumpToTime();
                            }

                            // Y changes speedScale by 0.1 per notch, floored at 0.1.
                            if (_Keyboard.KeyDown(Keys.Y))
                            {
                                DestroyEnemies();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].speedScale += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Levels[SelectedLevel].Spawns[SelectedSpawn].speedScale < 0.1f)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].speedScale = .1f;
                                }
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                JumpToTime();
                            }

                            // P changes turnScale by 0.1 per notch, kept between 0.1 and 5.
                            if (_Keyboard.KeyDown(Keys.P))
                            {
                                DestroyEnemies();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].turnScale += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Levels[SelectedLevel].Spawns[SelectedSpawn].turnScale < 0.1f)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].turnScale = .1f;
                                }
                                if (Levels[SelectedLevel].Spawns[SelectedSpawn].turnScale > 5)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].turnScale = 5;
                                }

                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                JumpToTime();
                            }

                            if (_Keyboard.KeyDown(Keys.U) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].spawnRate += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                DestroyEnemies();
                                JumpToTime();
                            }

                            if (_Keyboard.KeyDown(Keys.I) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].SpawnAmount += (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier);
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                DestroyEnemies();
                                JumpToTime();
                            }
                            // K toggles AlignWithDirection. D and F cycle forceCollidable and
                            // forceInvulnerable through -1, 0, 1: the increment takes 1 to 2,
                            // which wraps to -1.
                            if (_Keyboard.KeyPress(Keys.K))
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].AlignWithDirection = !Levels[SelectedLevel].Spawns[SelectedSpawn].AlignWithDirection;

                            }
                            if (_Keyboard.KeyPress(Keys.D))
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].forceCollidable++;
                                if (Levels[SelectedLevel].Spawns[SelectedSpawn].forceCollidable == 2)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].forceCollidable = -1;
                                }

                            }
                            if (_Keyboard.KeyPress(Keys.F))
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].forceInvulnerable++;
                                if (Levels[SelectedLevel].Spawns[SelectedSpawn].forceInvulnerable == 2)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].forceInvulnerable = -1;
                                }
                            }


                            // Keys 1 to 4 toggle whether the spawn is enabled for that player
                            // count. Draw checks these flags against the numberOfPlayers filter.
                            if (_Keyboard.KeyPress(Keys.D1))
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].OnePlayer = !Levels[SelectedLevel].Spawns[SelectedSpawn].OnePlayer;
                            }
                            if (_Keyboard.KeyPress(Keys.D2))
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].TwoPlayers = !Levels[SelectedLevel].Spawns[SelectedSpawn].TwoPlayers;
                            }
                            if (_Keyboard.KeyPress(Keys.D3))
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].ThreePlayers = !Levels[SelectedLevel].Spawns[SelectedSpawn].ThreePlayers;
                            }
                            if (_Keyboard.KeyPress(Keys.D4))
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].FourPlayers = !Levels[SelectedLevel].Spawns[SelectedSpawn].FourPlayers;
                            }
                            // R and T flip the spawn's path horizontally or vertically and rebuild
                            // its map.
                            if (_Keyboard.KeyPress(Keys.R))
                            {
                                DestroyEnemies();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].FlipHorizontal = !Levels[SelectedLevel].Spawns[SelectedSpawn].FlipHorizontal;
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                JumpToTime();
                            }
                            if (_Keyboard.KeyPress(Keys.T))
                            {
                                DestroyEnemies();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].FlipVerticle = !Levels[SelectedLevel].Spawns[SelectedSpawn].FlipVerticle;
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                JumpToTime();
                            }


                            // S changes EnemyScale by 0.1 per notch, floored at 0.1, on frames
                            // where the wheel moved.
                            if (_Keyboard.KeyDown(Keys.S) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyScale += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyScale < 0.1f)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyScale = .1f;
                                }


                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                DestroyEnemies();
                                JumpToTime();
                            }




                            // A picks the spawn's colour from the palette, wrapping as node colour
                            // does.
                            if (_Keyboard.KeyDown(Keys.A))
                            {
                                selectedColor = selectedColor + (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120;
                                if (selectedColor >= colors.Count)
                                {
                                    selectedColor = 0;
                                }
                                if (selectedColor < 0)
                                {
                                    selectedColor = colors.Count - 1;
                                }
                                Levels[SelectedLevel].Spawns[SelectedSpawn].color = colors[selectedColor];
                            }









                            // Ctrl+C copies the spawn into SpawnClip, and Ctrl+X copies it and
                            // removes it. Both test held keys, so the copy repeats on every frame
                            // the keys stay down.
                            if (_Keyboard.KeyDown(Keys.LeftControl) || _Keyboard.KeyDown(Keys.RightControl))
                            {
                                if (_Keyboard.KeyDown(Keys.C))
                                {
                                    SpawnClip = new Spawn(Levels[SelectedLevel].Spawns[SelectedSpawn]);
                                }
                                if (_Keyboard.KeyDown(Keys.X))
                                {
                                    SpawnClip = new Spawn(Levels[SelectedLevel].Spawns[SelectedSpawn]);
                                    Levels[SelectedLevel].Spawns.RemoveAt(SelectedSpawn);
                                    SelectedSpawn = -1;
                                }
                            }




                            // Delete, as the second press inside the delete window, removes the
                            // selected spawn.
                            if (_Keyboard.KeyPress(Keys.Delete) && DeleteDelay < 500)
                            {
                                Levels[SelectedLevel].Spawns.RemoveAt(SelectedSpawn);
                                SelectedSpawn = -1;
                            }


                            // G cycles the spawn's sprite through GameManager._Sprites. The
                            // current sprite's position is found by scanning the keys in order and
                            // counting until the name matches.
                            if (_Keyboard.KeyDown(Keys.G))
                            {
                                DestroyEnemies();
                                int place = 0;
                                foreach (string s in GameManager._Sprites.Keys)
                                {

                                    if (Levels[SelectedLevel].Spawns[SelectedSpawn].EnemySprite == s)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        place++;
                                    }
                                }

                                place += (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier);
                                // Stepping past the last sprite, by one or by ten with Space held,
                                // wraps to 0.
                                if (place >= GameManager._Sprites.Values.Count)
                                {
                                    place = 0;
                                }
                                // Stepping below the first sprite wraps to the last.
                                if (place < 0)
                                {
                                    place = GameManager._Sprites.Values.Count - 1;
                                }

                                Levels[SelectedLevel].Spawns[SelectedSpawn].EnemySprite = GameManager._Sprites.Keys.ElementAt(place);
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                JumpToTime();
                            }
                            // H steps aiType by notches. Values below 0 wrap to the last declared
                            // value, and values at or above the member count wrap to 0, which
                            // relies on AIType members running 0, 1, 2 and so on.
                            if (_Keyboard.KeyDown(Keys.H))
                            {
                                Array Values = EditorManager.GetEnumValues(typeof(AIType));

                                Levels[SelectedLevel].Spawns[SelectedSpawn].aiType = (AIType)((int)Levels[SelectedLevel].Spawns[SelectedSpawn].aiType + (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier));
                                if (Levels[SelectedLevel].Spawns[SelectedSpawn].aiType < 0)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].aiType = (AIType)Values.GetValue(Values.Length - 1);
                                }
                                else if (Levels[SelectedLevel].Spawns[SelectedSpawn].aiType >= (AIType)Values.Length)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].aiType = 0;
                                }
                            }

                            // J steps EnemyWeapon the same way over the WeaponIndex members.
                            if (_Keyboard.KeyDown(Keys.J))
                            {
                                Array Values = EditorManager.GetEnumValues(typeof(WeaponIndex));

                                Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyWeapon = (WeaponIndex)((int)Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyWeapon + (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier));
                                if (Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyWeapon < 0)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyWeapon = (WeaponIndex)Values.GetValue(Values.Length - 1);
                                }
                                else if (Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyWeapon >= (WeaponIndex)Values.Length)
                                {
                                    Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyWeapon = (WeaponIndex)0;
                                }
                            }

                            // Left Ctrl with the wheel moves this spawn's start time by 16.666666
                            // × timeFactor ms per notch and resets its spawn counters, so the
                            // preview replays it from the start. The shared timeline scroll is
                            // skipped while a spawn is selected, so this moves only the spawn.
                            if (_Keyboard.KeyDown(Keys.LeftControl) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {//Changing the Spawn Start
                                Levels[SelectedLevel].Spawns[SelectedSpawn].millisecondsElapsed += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * (16.666666f * timeFactor);
                                DestroyEnemies();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].Spawned = 0;
                                Levels[SelectedLevel].Spawns[SelectedSpawn].sinceLastSpawn = Levels[SelectedLevel].Spawns[SelectedSpawn].spawnRate;
                                Levels[SelectedLevel].Spawns[SelectedSpawn].isSpawning = false;
                                JumpToTime();



                            }
                            // Enter moves the timeline to the selected spawn's start time.
                            if (_Keyboard.KeyPress(Keys.Enter))
                            {
                                millisecondsElapsed = Levels[SelectedLevel].Spawns[SelectedSpawn].millisecondsElapsed;
                                JumpToTime();
                            }

                        }
                        else
                        {
                            // With no spawn selected, a click edge selects a spawn active now that
                            // has an adjusted-path node within 8 px. The break exits only the node
                            // loop, so when several spawns match, the last one in the list wins.
                            if (mouseState.LeftButton == ButtonState.Pressed && mouseLastState.LeftButton == ButtonState.Released && Levels[SelectedLevel].Spawns.Count > 0)
                            {
                                int i = 0;

                                foreach (Spawn spwn in Levels[SelectedLevel].Spawns)
                                {
                                    if (spwn.ActiveAtTime(millisecondsElapsed))
                                    {
                                        foreach (PathingNode nod in spwn.getAdjustedPath())
                                        {
                                            if (Maths.distance(nod.Location + vertex.SpriteMiddle, MouseLocation) < 8)
                                            {
                                                SelectedSpawn = i;
                                                break;
                                            }
                                        }
                                    }

                                    i++;
                                }
                            }
                        }




                        // The level simulates only while entities are unpaused; otherwise the
                        // preview stays frozen at millisecondsElapsed.
                        if (!EntityManager.pause)
                        {
                            Levels[SelectedLevel].Update(gameTime);
                        }
                        // Ctrl+V pastes SpawnClip at the mouse and the current time. SpawnClip is
                        // then replaced with a fresh copy, so the next paste adds a new object
                        // instead of the one just added.
                        if (_Keyboard.KeyDown(Keys.LeftControl) || _Keyboard.KeyDown(Keys.RightControl))
                        {
                            if (_Keyboard.KeyPress(Keys.V) && SpawnClip != null)
                            {
                                SpawnClip.Location = MouseLocation;
                                SpawnClip.millisecondsElapsed = millisecondsElapsed;

                                Levels[SelectedLevel].Spawns.Add(SpawnClip);
                                SelectedSpawn = Levels[SelectedLevel].Spawns.Count - 1;
                                Levels[SelectedLevel].Spawns[SelectedSpawn].GenerateSpawnMap();
                                Levels[SelectedLevel].Spawns[SelectedSpawn].JumpToTime(millisecondsElapsed);
                                SpawnClip = new Spawn(SpawnClip);

                            }
                        }





                        break;
                    }


                // Parralax mode: place, drag and tune background layers over time.
                case EditMode.Parralax:
                    {//BACKGROUND

                        // A click edge with nothing selected asks the level which layer is under
                        // the mouse at the current time; -1 means none.
                        if (selectedParralax == -1 && mouseState.LeftButton == ButtonState.Pressed && mouseLastState.LeftButton == ButtonState.Released)
                        {
                            selectedParralax = Levels[SelectedLevel].ParralaxPick(MouseLocation, millisecondsElapsed);

                        }

                        if (selectedParralax != -1)
                        {


                            // Enter, inside the Enter window, expands a numbered sprite sequence.
                            // For each following name found in GameManager._Sprites, a copy of the
                            // layer using that sprite is added. Each copy starts later than the
                            // previous one by its own SelfScrollTime. A layer showing Name07 adds
                            // Name08, Name09 and so on, until a name is missing.
                            if (_Keyboard.KeyPress(Keys.Enter) && EnterDelay < 500)
                            {
                                string newname = Levels[SelectedLevel].ParralaxBackground[selectedParralax].AnimationFlyWeight.SpriteName;




                                // The last two characters are read as a number, so the name must
                                // end in a two-digit numeric suffix. Each following name is padded
                                // back to two digits.
                                if (Char.IsDigit(newname[newname.Length - 1]))
                                {
                                    string numname = newname.Substring(newname.Length - 2);
                                    int tonum = Convert.ToInt32(numname);
                                    newname = newname.Remove(newname.Length - 2);
                                    tonum++;
                                    string SpriteName = newname;
                                    if (tonum < 10)
                                    {
                                        SpriteName += "0";
                                    }
                                    SpriteName += tonum.ToString();
                                    float adjust = 0;
                                    while (GameManager._Sprites.ContainsKey(SpriteName))
                                    {
                                        Levels[SelectedLevel].ParralaxBackground.Add(new Parralax(Levels[SelectedLevel].ParralaxBackground[selectedParralax]));
                                        Levels[SelectedLevel].ParralaxBackground[Levels[SelectedLevel].ParralaxBackground.Count - 1].SetSpriteName(SpriteName);
                                        adjust += Levels[SelectedLevel].ParralaxBackground[Levels[SelectedLevel].ParralaxBackground.Count - 1].SelfScrollTime;
                                        Levels[SelectedLevel].ParralaxBackground[Levels[SelectedLevel].ParralaxBackground.Count - 1].startTime += adjust;
                                        tonum++;
                                        SpriteName = newname;
                                        if (tonum < 10)
                                        {
                                            SpriteName += "0";
                                        }
                                        SpriteName += tonum.ToString();
                                    }
                                    JumpToTime();
                                }

                            }


                            // A click edge starts a drag from the mouse. startDrag is then moved
                            // to the mouse on every dragged frame, so each frame applies only that
                            // frame's movement.
                            if (mouseState.LeftButton == ButtonState.Pressed && mouseLastState.LeftButton == ButtonState.Released)
                            {
                                startDrag = MouseLocation;
                                Dragging = true;
                            }
                            if (mouseState.LeftButton == ButtonState.Released)
                            {
                                Dragging = false;
                            }
                            if (Dragging)
                            {

                                // With Shift held, the drag locks to one axis. The axis is chosen
                                // on the first dragged frame with Shift down, by comparing
                                // horizontal and vertical movement since startDrag; a tie chooses
                                // Y.
                                if (!CommitToY && !CommitToX && (_Keyboard.KeyDown(Keys.LeftShift)))
                                {
                                    if (Math.Abs(MouseLocation.X - startDrag.X) > Math.Abs(MouseLocation.Y - startDrag.Y))
                                    {
                                        CommitToX = true;
                                    }
                                    else
                                    {
                                        CommitToY = true;
                                    }
                                }

                                // Horizontal movement changes the layer's X directly.
                                if ((_Keyboard.KeyDown(Keys.LeftShift) && CommitToX) || (!_Keyboard.KeyDown(Keys.LeftShift)))
                                {
                                    Levels[SelectedLevel].ParralaxBackground[selectedParralax].Location.X += MouseLocation.X - startDrag.X;
                                }

                                // Vertical movement becomes a start-time change through
                                // AdjustStartTimeByDistance rather than a Y position, and only for
                                // layers whose Repeat is 0 or more.
                                if (Levels[SelectedLevel].ParralaxBackground[selectedParralax].Repeat >= 0)
                                {

                                    if ((_Keyboard.KeyDown(Keys.LeftShift) && CommitToY) || (!_Keyboard.KeyDown(Keys.LeftShift)))
                                    {
                                        Levels[SelectedLevel].ParralaxBackground[selectedParralax].AdjustStartTimeByDistance(MouseLocation.Y - startDrag.Y);
                                    }
                                }
                                // Timing data is refreshed and the layer is jumped to the current
                                // time, so it is drawn where it was dragged.
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].UpdateTimeInfo();
                                startDrag = MouseLocation;
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].JumpToTime(millisecondsElapsed);
                            }

                            // Per notch: A changes Depth by 0.01 (floor 0.01), S changes Speed by
                            // 1 (floor 1), D changes Repeat by whole notches (floor -1), and F
                            // changes Spacing by 1. Each then refreshes timing and jumps the layer
                            // to the current time.
                            if (_Keyboard.KeyDown(Keys.A))
                            {
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].Depth += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.01f;
                                if (Levels[SelectedLevel].ParralaxBackground[selectedParralax].Depth < 0.01f)
                                {
                                    Levels[SelectedLevel].ParralaxBackground[selectedParralax].Depth = 0.01f;
                                }
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].UpdateTimeInfo();
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].JumpToTime(millisecondsElapsed);
                            }
                            if (_Keyboard.KeyDown(Keys.S))
                            {
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].Speed += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier;

                                if (Levels[SelectedLevel].ParralaxBackground[selectedParralax].Speed < 1)
                                {
                                    Levels[SelectedLevel].ParralaxBackground[selectedParralax].Speed = 1;
                                }
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].UpdateTimeInfo();
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].JumpToTime(millisecondsElapsed);
                            }
                            if (_Keyboard.KeyDown(Keys.D))
                            {
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].Repeat += (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier);
                                if (Levels[SelectedLevel].ParralaxBackground[selectedParralax].Repeat < -1)
                                {
                                    Levels[SelectedLevel].ParralaxBackground[selectedParralax].Repeat = -1;
                                }
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].UpdateTimeInfo();
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].JumpToTime(millisecondsElapsed);
                            }
                            if (_Keyboard.KeyDown(Keys.F))
                            {
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].Spacing += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier;
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].UpdateTimeInfo();
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].JumpToTime(millisecondsElapsed);
                            }
                            // J and K change Scale by 0.1 per notch (floor 0.1) and rotation by
                            // 0.1 per notch. Neither refreshes timing.
                            if (_Keyboard.KeyDown(Keys.J))
                            {
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].Scale += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Levels[SelectedLevel].ParralaxBackground[selectedParralax].Scale < 0.1f)
                                {
                                    Levels[SelectedLevel].ParralaxBackground[selectedParralax].Scale = .1f;
                                }
                            }
                            if (_Keyboard.KeyDown(Keys.K))
                            {
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].rotation += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;

                            }

                            // G cycles the layer's sprite. If another layer already uses the new
                            // sprite, its Depth is copied; when several match, the last one wins.
                            // Spacing is reset to 0 and timing refreshed.
                            if (_Keyboard.KeyDown(Keys.G))
                            {
                                int place = 0;
                                foreach (string s in GameManager._Sprites.Keys)
                                {
                                    if (Levels[SelectedLevel].ParralaxBackground[selectedParralax].GetSpriteName() == s)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        place++;
                                    }
                                }
                                place += (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier);
                                if (place >= GameManager._Sprites.Values.Count)
                                {
                                    place = 0;
                                }
                                if (place < 0)
                                {
                                    place = GameManager._Sprites.Values.Count - 1;
                                }
                                foreach (Parralax par in Levels[SelectedLevel].ParralaxBackground)
                                {
                                    if (par.SpriteName == GameManager._Sprites.Keys.ElementAt(place))
                                    {
                                        Levels[SelectedLevel].ParralaxBackground[selectedParralax].Depth = par.Depth;
                                    }
                                }
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].SetSpriteName(GameManager._Sprites.Keys.ElementAt(place));
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].Spacing = 0;
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].UpdateTimeInfo();
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].JumpToTime(millisecondsElapsed);
                            }

                            // Left Ctrl with the wheel moves the layer's start time by 16.666666 ×
                            // timeFactor ms per notch. The shared timeline scroll is skipped while
                            // a layer is selected.
                            if (_Keyboard.KeyDown(Keys.LeftControl))
                            {
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].startTime += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * (16.666666f * timeFactor);
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].UpdateTimeInfo();
                                JumpToTime();
                            }

                            if (_Keyboard.KeyPress(Keys.Delete) && DeleteDelay < 500)
                            {
                                Levels[SelectedLevel].ParralaxBackground.RemoveAt(selectedParralax);
                                selectedParralax = -1;
                            }
                            // Enter moves the timeline to the layer's start time.
                            if (_Keyboard.KeyPress(Keys.Enter))
                            {
                                millisecondsElapsed = Levels[SelectedLevel].ParralaxBackground[selectedParralax].startTime;
                                JumpToTime();
                            }



                            // Ctrl+C copies the layer into ParralaxClip, and Ctrl+X copies it and
                            // removes it. Both test held keys and repeat while held.
                            if (_Keyboard.KeyDown(Keys.LeftControl) || _Keyboard.KeyDown(Keys.RightControl))
                            {
                                if (_Keyboard.KeyDown(Keys.C))
                                {
                                    ParralaxClip = new Parralax(Levels[SelectedLevel].ParralaxBackground[selectedParralax]);
                                }
                                if (_Keyboard.KeyDown(Keys.X))
                                {
                                    ParralaxClip = new Parralax(Levels[SelectedLevel].ParralaxBackground[selectedParralax]);
                                    Levels[SelectedLevel].ParralaxBackground.RemoveAt(selectedParralax);
                                    selectedParralax = -1;
                                }
                            }
                        }
                        // A right click edge deselects, re-sorts the level's layers through
                        // sortParralax, and ends any drag.
                        if (mouseState.RightButton == ButtonState.Pressed && mouseLastState.RightButton == ButtonState.Released)
                        {
                            selectedParralax = -1;
                            Levels[SelectedLevel].sortParralax();
                            Dragging = false;
                        }
                        // + adds a default layer starting now, shifts its start time by the
                        // mouse's Y through AdjustStartTimeByDistance, and selects it.
                        if (_Keyboard.KeyPress(Keys.OemPlus))

                        {
                            Levels[SelectedLevel].ParralaxBackground.Add(new Parralax());
                            selectedParralax = Levels[SelectedLevel].ParralaxBackground.Count - 1;
                            Levels[SelectedLevel].ParralaxBackground[selectedParralax].startTime = millisecondsElapsed;
                            Levels[SelectedLevel].ParralaxBackground[selectedParralax].AdjustStartTimeByDistance(MouseLocation.Y);
                            JumpToTime();
                        }



                        // Ctrl+V pastes ParralaxClip timed from now and the mouse Y. The clip is
                        // then replaced with a fresh copy, so later pastes add separate objects.
                        if (_Keyboard.KeyDown(Keys.LeftControl) || _Keyboard.KeyDown(Keys.RightControl))
                        {
                            if (_Keyboard.KeyPress(Keys.V) && ParralaxClip != null)
                            {
                                ParralaxClip.startTime = millisecondsElapsed;
                                Levels[SelectedLevel].ParralaxBackground.Add(ParralaxClip);
                                selectedParralax = Levels[SelectedLevel].ParralaxBackground.Count - 1;
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].UpdateTimeInfo();
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].startTime = millisecondsElapsed;
                                Levels[SelectedLevel].ParralaxBackground[selectedParralax].AdjustStartTimeByDistance(MouseLocation.Y);
                                JumpToTime();
                                ParralaxClip = new Parralax(ParralaxClip);

                            }
                        }
                        break;
                    }

                // Music mode: Left and Right cycle songs with wrap. A and S change fade-in and
                // fade-out by 0.1 per notch, floored at 0, on frames where the wheel moved.
                case EditMode.Music:
                    {//Music
                        if (Levels[SelectedLevel].Music.Count > 0)
                        {
                            if (_Keyboard.KeyPress(Keys.Left))
                            {
                                selectedMusic--;
                                if (selectedMusic < 0)
                                {
                                    selectedMusic = Levels[SelectedLevel].Music.Count - 1;
                                }
                            }
                            if (_Keyboard.KeyPress(Keys.Right))
                            {
                                selectedMusic++;
                                if (selectedMusic >= Levels[SelectedLevel].Music.Count)
                                {
                                    selectedMusic = 0;
                                }
                            }
                            if (_Keyboard.KeyDown(Keys.A) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                Levels[SelectedLevel].Music[selectedMusic].fadeInTime += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Levels[SelectedLevel].Music[selectedMusic].fadeInTime < 0)
                                {
                                    Levels[SelectedLevel].Music[selectedMusic].fadeInTime = 0;
                                }
                            }
                            if (_Keyboard.KeyDown(Keys.S) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                Levels[SelectedLevel].Music[selectedMusic].fadeOut += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                                if (Levels[SelectedLevel].Music[selectedMusic].fadeOut < 0)
                                {
                                    Levels[SelectedLevel].Music[selectedMusic].fadeOut = 0;
                                }
                            }
                        }


                        // + adds a default song and selects it.
                        if (_Keyboard.KeyPress(Keys.OemPlus))

                        {
                            Levels[SelectedLevel].Music.Add(new CompiledSong());
                            selectedMusic = Levels[SelectedLevel].Music.Count - 1;
                        }
                        break;
                    }

                // Warp mode: Left and Right choose a warp, wrapping at either end.
                case EditMode.Warp:
                    {
                        if (Levels[SelectedLevel].Warps.Count > 0)
                        {
                            if (_Keyboard.KeyPress(Keys.Left))
                            {
                                selectedWarp--;
                                if (selectedWarp < 0)
                                {
                                    selectedWarp = Levels[SelectedLevel].Warps.Count - 1;
                                }
                            }
                            if (_Keyboard.KeyPress(Keys.Right))
                            {
                                selectedWarp++;
                                if (selectedWarp >= Levels[SelectedLevel].Warps.Count)
                                {
                                    selectedWarp = 0;
                                }
                            }
                            // Left Alt with the wheel moves the warp time by 16.666666 ×
                            // timeFactor ms per notch.
                            if (_Keyboard.KeyDown(Keys.LeftAlt) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                Levels[SelectedLevel].Warps[selectedWarp].WarpTime += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * (16.666666f * timeFactor);
                                JumpToTime();
                            }
                            // A and S toggle BranchOut and BranchIn. D changes TokenRequirements
                            // by whole notches, never below 0.
                            if (_Keyboard.KeyPress(Keys.A))
                            {
                                Levels[SelectedLevel].Warps[selectedWarp].BranchOut = !Levels[SelectedLevel].Warps[selectedWarp].BranchOut;
                            }
                            if (_Keyboard.KeyPress(Keys.S))
                            {
                                Levels[SelectedLevel].Warps[selectedWarp].BranchIn = !Levels[SelectedLevel].Warps[selectedWarp].BranchIn;
                            }
                            if (_Keyboard.KeyDown(Keys.D) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                Levels[SelectedLevel].Warps[selectedWarp].TokenRequirements += (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier);
                                if (Levels[SelectedLevel].Warps[selectedWarp].TokenRequirements < 0)
                                {
                                    Levels[SelectedLevel].Warps[selectedWarp].TokenRequirements = 0;
                                }
                            }
                            // F cycles the destination through the levels by LevelID, skipping the
                            // current level. place starts as the destination's index, or 0 when no
                            // level has that ID. With three levels, level 1 selected, destination
                            // level 0 and one notch up, place becomes 1, equals SelectedLevel, and
                            // steps again to 2.
                            if (_Keyboard.KeyDown(Keys.F) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                int place = 0;
                                int lastplace = 0;

                                for (int i = 0; i != Levels.Count; i++)
                                {
                                    if (Levels[SelectedLevel].Warps[selectedWarp].Destination == Levels[i].LevelID)
                                    {
                                        place = lastplace;
                                        break;
                                    }
                                    else
                                    {
                                        lastplace++;
                                    }
                                }
                                place += (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier);
                                // Landing on the current level takes one more step in the same
                                // direction.
                                if (place == SelectedLevel)
                                {
                                    place += (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier);
                                }
                                // Results out of range wrap to the other end.
                                if (place < 0)
                                {
                                    place = Levels.Count - 1;
                                }
                                if (place >= Levels.Count)
                                {
                                    place = 0;
                                }
                                Levels[SelectedLevel].Warps[selectedWarp].Destination = Levels[place].LevelID;
                            }
                            if (_Keyboard.KeyPress(Keys.Enter))
                            {
                                millisecondsElapsed = Levels[SelectedLevel].Warps[selectedWarp].WarpTime;
                                JumpToTime();
                            }
                            // Delete removes the warp and steps the selection back one, never
                            // below 0.
                            if (_Keyboard.KeyPress(Keys.Delete) && DeleteDelay < 500)
                            {
                                Levels[SelectedLevel].Warps.RemoveAt(selectedWarp);
                                selectedWarp--;
                                if (selectedWarp < 0)
                                {
                                    selectedWarp = 0;
                                }
                            }
                        }
                        // + adds a default warp and selects it.
                        if (_Keyboard.KeyPress(Keys.OemPlus))

                        {
                            Levels[SelectedLevel].Warps.Add(new Warp());
                            selectedWarp = Levels[SelectedLevel].Warps.Count - 1;
                        }
                        break;
                    }

                // Zone mode: place zones and set their speed, radius and token value.
                case EditMode.Zone:
                    {

                        // With a zone selected, dragging moves its X directly and turns vertical
                        // movement into a start-time shift, as for parallax layers.
                        if (SelectedZone != -1 && Levels[SelectedLevel].Zones.Count > 0)
                        {
                            if (mouseState.LeftButton == ButtonState.Pressed && mouseLastState.LeftButton == ButtonState.Released)
                            {
                                startDrag = MouseLocation;
                                Dragging = true;
                            }
                            if (mouseState.LeftButton == ButtonState.Released)
                            {
                                Dragging = false;
                            }
                            if (Dragging)
                            {
                                Levels[SelectedLevel].Zones[SelectedZone].Location.X += MouseLocation.X - startDrag.X;
                                Levels[SelectedLevel].Zones[SelectedZone].AdjustStartTimeByDistance(MouseLocation.Y - startDrag.Y);
                                Levels[SelectedLevel].Zones[SelectedZone].JumpToTime(millisecondsElapsed);
                                startDrag = MouseLocation;
                                JumpToTime();
                            }
                            if (mouseState.RightButton == ButtonState.Pressed && mouseLastState.RightButton == ButtonState.Released)
                            {
                                SelectedZone = -1;
                            }
                            // A changes speed by 1 per notch (floor 1), and UpdateTotalTime
                            // recomputes the zone's timing. S changes radius by 16 per notch
                            // (floor 16). D changes tokenValue by whole notches.
                            if (_Keyboard.KeyDown(Keys.A) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                Levels[SelectedLevel].Zones[SelectedZone].speed += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier;
                                if (Levels[SelectedLevel].Zones[SelectedZone].speed < 1)
                                {
                                    Levels[SelectedLevel].Zones[SelectedZone].speed = 1;
                                }
                                Levels[SelectedLevel].Zones[SelectedZone].UpdateTotalTime();
                                JumpToTime();
                            }
                            if (_Keyboard.KeyDown(Keys.S) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                Levels[SelectedLevel].Zones[SelectedZone].radius += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 16f;
                                if (Levels[SelectedLevel].Zones[SelectedZone].radius < 16)
                                {
                                    Levels[SelectedLevel].Zones[SelectedZone].radius = 16;
                                }
                                JumpToTime();
                            }
                            if (_Keyboard.KeyDown(Keys.D) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue)
                            {
                                Levels[SelectedLevel].Zones[SelectedZone].tokenValue += (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier);
                                JumpToTime();
                            }
                            if (_Keyboard.KeyPress(Keys.Delete) && DeleteDelay < 500)
                            {
                                Levels[SelectedLevel].Zones.RemoveAt(SelectedZone);
                                SelectedZone = -1;
                            }
                        }
                        else
                        {
                            // With no zone selected, a click edge asks the level for the zone
                            // under the mouse at the current time.
                            if (mouseState.LeftButton == ButtonState.Pressed && mouseLastState.LeftButton == ButtonState.Released)
                            {
                                SelectedZone = Levels[SelectedLevel].ZonePick(MouseLocation, millisecondsElapsed);
                            }
                        }



                        // + adds a zone at the mouse with radius 32 and speed 10. Its start time
                        // is moved back by (Y + 32) / 10 seconds, where 32 and 10 match that
                        // radius and speed. For Y 368 that is 40 s, so at timeline 60000 ms the
                        // zone starts at 20000.
                        if (_Keyboard.KeyPress(Keys.OemPlus))
                        {
                            Levels[SelectedLevel].Zones.Add(new Zone());
                            SelectedZone = Levels[SelectedLevel].Zones.Count - 1;
                            Levels[SelectedLevel].Zones[SelectedZone].radius = 32;
                            Levels[SelectedLevel].Zones[SelectedZone].speed = 10;
                            Levels[SelectedLevel].Zones[SelectedZone].Location = MouseLocation;
                            Levels[SelectedLevel].Zones[SelectedZone].startTime = millisecondsElapsed - ((MouseLocation.Y + 32) / 10 * 1000);

                            Levels[SelectedLevel].Zones[SelectedZone].UpdateTotalTime();
                        }
                        break;
                    }

                // Section Copy mode: mark a time range, then copy, cut, paste or insert the layers
                // and spawns that start inside it.
                case EditMode.SectionCopy:
                    {
                        // A and S set the range start or end to the current time. An end that
                        // would fall before the start is set 16 ms after it.
                        if (_Keyboard.KeyPress(Keys.A))
                        {
                            startClipTime = millisecondsElapsed;
                            if (endClipTime < startClipTime)
                            {
                                endClipTime = startClipTime + 16;
                            }
                        }
                        if (_Keyboard.KeyPress(Keys.S))
                        {
                            endClipTime = millisecondsElapsed;
                            if (endClipTime < startClipTime)
                            {
                                endClipTime = startClipTime + 16;
                            }
                        }
                        // Ctrl with A or S held scrolls the range start or end by 16.666666 ×
                        // timeFactor ms per notch. The shared timeline scroll ignores frames with
                        // A or S held, so this does not also move the timeline.
                        if (_Keyboard.KeyDown(Keys.A) && _Keyboard.KeyDown(Keys.LeftControl))
                        {
                            startClipTime += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * (16.666666f * timeFactor);
                            if (startClipTime < 0)
                            {
                                startClipTime = 0;
                            }
                            if (endClipTime < startClipTime)
                            {
                                endClipTime = startClipTime + 16;
                            }
                        }
                        if (_Keyboard.KeyDown(Keys.S) && _Keyboard.KeyDown(Keys.LeftControl))
                        {
                            endClipTime += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * (16.666666f * timeFactor);
                            // The end is kept at 16 ms or later. If it passes before the start,
                            // the start moves back 16 ms.
                            if (endClipTime < 16)
                            {
                                endClipTime = 16;
                            }
                            if (endClipTime < startClipTime)
                            {
                                startClipTime -= 16;
                            }
                        }
                        // D and F choose whether parallax layers and spawns take part in copy, cut
                        // and paste.
                        if (_Keyboard.KeyPress(Keys.D))
                        {
                            clipParralax = !clipParralax;
                        }
                        if (_Keyboard.KeyPress(Keys.F))
                        {
                            clipSpawn = !clipSpawn;
                        }

                            if (_Keyboard.KeyDown(Keys.LeftControl))
                            {
                                // Ctrl+C records the range length and copies each layer with
                                // Repeat above -1 and each spawn whose start lies inside the
                                // range, ends included. Times are stored relative to the range
                                // start: with range 2000 to 5000 ms, a spawn at 3500 is stored at
                                // 1500.
                                if (_Keyboard.KeyPress(Keys.C))
                                {
                                    clipTimeDifference = endClipTime - startClipTime;
                                    if (clipParralax)
                                    {
                                        CopiedParralax.Clear();
                                        for (int i = 0; i < Levels[SelectedLevel].ParralaxBackground.Count; i++)
                                        {
                                            if (Levels[SelectedLevel].ParralaxBackground[i].startTime >= startClipTime && Levels[SelectedLevel].ParralaxBackground[i].startTime <= endClipTime && Levels[SelectedLevel].ParralaxBackground[i].Repeat > -1)
                                            {
                                                CopiedParralax.Add(new Parralax(Levels[SelectedLevel].ParralaxBackground[i]));
                                                CopiedParralax[CopiedParralax.Count - 1].startTime -= startClipTime;
                                            }
                                        }
                                    }
                                    if (clipSpawn)
                                    {
                                        CopiedSpawn.Clear();
                                        for (int i = 0; i < Levels[SelectedLevel].Spawns.Count; i++)
                                        {
                                            if (Levels[SelectedLevel].Spawns[i].millisecondsElapsed >= startClipTime && Levels[SelectedLevel].Spawns[i].millisecondsElapsed <= endClipTime)
                                            {
                                                CopiedSpawn.Add(new Spawn(Levels[SelectedLevel].Spawns[i]));
                                                CopiedSpawn[CopiedSpawn.Count - 1].millisecondsElapsed -= startClipTime;
                                            }
                                        }
                                    }
                                    JumpToTime();
                                }

                                // Ctrl+X does the same and removes each copied item. The index
                                // steps back after each removal, so the item that moved into the
                                // slot is checked next.
                                if (_Keyboard.KeyPress(Keys.X))
                                {
                                    clipTimeDifference = endClipTime - startClipTime;
                                    if (clipParralax)
                                    {
                                        CopiedParralax.Clear();
                                        for (int i = 0; i < Levels[SelectedLevel].ParralaxBackground.Count; i++)
                                        {
                                            if (Levels[SelectedLevel].ParralaxBackground[i].startTime >= startClipTime && Levels[SelectedLevel].ParralaxBackground[i].startTime <= endClipTime && Levels[SelectedLevel].ParralaxBackground[i].Repeat > -1)
                                            {
                                                CopiedParralax.Add(new Parralax(Levels[SelectedLevel].ParralaxBackground[i]));
                                                CopiedParralax[CopiedParralax.Count - 1].startTime -= startClipTime;

                                                Levels[SelectedLevel].ParralaxBackground.RemoveAt(i);
                                                i--;
                                            }
                                        }
                                    }
                                    if (clipSpawn)
                                    {
                                        CopiedSpawn.Clear();
                                        for (int i = 0; i < Levels[SelectedLevel].Spawns.Count; i++)
                                        {
                                            if (Levels[SelectedLevel].Spawns[i].millisecondsElapsed >= startClipTime && Levels[SelectedLevel].Spawns[i].millisecondsElapsed <= endClipTime)
                                            {
                                                CopiedSpawn.Add(new Spawn(Levels[SelectedLevel].Spawns[i]));
                                                CopiedSpawn[CopiedSpawn.Count - 1].millisecondsElapsed -= startClipTime;

                                                Levels[SelectedLevel].Spawns.RemoveAt(i);
                                                i--;
                                            }
                                        }
                                    }
                                    JumpToTime();

                                }
                                // Ctrl+V adds copies of the clipboard at the current time plus
                                // each item's stored offset. The clipboard keeps its entries, so
                                // it can be pasted again.
                                if (_Keyboard.KeyPress(Keys.V))
                                {

                                    if (clipParralax)
                                    {
                                        for (int i = 0; i != CopiedParralax.Count; i++)
                                        {
                                            float time = CopiedParralax[i].startTime + millisecondsElapsed;
                                            Levels[SelectedLevel].ParralaxBackground.Add(new Parralax(CopiedParralax[i]));
                                            Levels[SelectedLevel].ParralaxBackground[Levels[SelectedLevel].ParralaxBackground.Count - 1].startTime = time;
                                        }

                                    }
                                    if (clipSpawn)
                                    {
                                        foreach (Spawn spwn in CopiedSpawn)
                                        {
                                            float time = spwn.millisecondsElapsed + millisecondsElapsed;
                                            Levels[SelectedLevel].Spawns.Add(new Spawn(spwn));
                                            Levels[SelectedLevel].Spawns[Levels[SelectedLevel].Spawns.Count - 1].millisecondsElapsed = time;
                                        }
                                    }

                                }
                                // Ctrl+B inserts. Every layer and spawn starting at or after the
                                // current time is pushed later by the copied range length,
                                // whatever D and F are set to. Then the clipboard is pasted into
                                // the gap. A 3000 ms copy inserted at 10000 moves an item at 12000
                                // to 15000 and places an entry with offset 1500 at 11500.
                                if (_Keyboard.KeyPress(Keys.B))
                                {
                                    for (int i = 0; i < Levels[SelectedLevel].ParralaxBackground.Count; i++)
                                    {
                                        if (Levels[SelectedLevel].ParralaxBackground[i].startTime >= millisecondsElapsed)
                                        {
                                            Levels[SelectedLevel].ParralaxBackground[i].startTime += clipTimeDifference;
                                        }
                                    }
                                    for (int i = 0; i < Levels[SelectedLevel].Spawns.Count; i++)
                                    {
                                        if (Levels[SelectedLevel].Spawns[i].millisecondsElapsed >= millisecondsElapsed)
                                        {
                                            Levels[SelectedLevel].Spawns[i].millisecondsElapsed += clipTimeDifference;
                                        }
                                    }
                                    if (clipParralax)
                                    {
                                        for (int i = 0; i != CopiedParralax.Count; i++)
                                        {
                                            Levels[SelectedLevel].ParralaxBackground.Add(new Parralax(CopiedParralax[i]));
                                            Levels[SelectedLevel].ParralaxBackground[Levels[SelectedLevel].ParralaxBackground.Count - 1].startTime = CopiedParralax[i].startTime + millisecondsElapsed;
                                        }

                                    }
                                    if (clipSpawn)
                                    {
                                        for (int i = 0; i != CopiedSpawn.Count; i++)
                                        {
                                            Levels[SelectedLevel].Spawns.Add(new Spawn(CopiedSpawn[i]));
                                            Levels[SelectedLevel].Spawns[Levels[SelectedLevel].Spawns.Count - 1].millisecondsElapsed = CopiedSpawn[i].millisecondsElapsed + millisecondsElapsed;
                                        }
                                    }
                                }
                            }
                            break;
                    }

                // Parallax Paint mode: set paint parameters, then hold the left button to scatter
                // layers of one sprite.
                case EditMode.ParralaxPaint:
                    {
                        // Per notch: A changes depth by 0.01 (kept in 0.01 to 1), S changes depth
                        // variance by 0.001 (0 to 1), D changes scale by 0.01 (0 to 2), and F
                        // changes scale variance by 0.001 (0 to 1).
                        if (_Keyboard.KeyDown(Keys.A))
                        {
                            ParralaxPaintDepth += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.01f;
                            ParralaxPaintDepth = Maths.ClampInRange(ParralaxPaintDepth, 0.01f, 1f);
                        }
                        if (_Keyboard.KeyDown(Keys.S))
                        {
                            ParralaxPaintDepthVariance += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.001f;
                            ParralaxPaintDepthVariance = Maths.ClampInRange(ParralaxPaintDepthVariance, 0f, 1f);
                        }
                        if (_Keyboard.KeyDown(Keys.D))
                        {
                            ParralaxPaintScale += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.01f;
                            ParralaxPaintScale = Maths.ClampInRange(ParralaxPaintScale, 0f, 2f);
                        }
                        if (_Keyboard.KeyDown(Keys.F))
                        {
                            ParralaxPaintScaleVariance += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.001f;
                            ParralaxPaintScaleVariance = Maths.ClampInRange(ParralaxPaintScaleVariance, 0f, 1f);
                        }
                        // G and H change rotation by 0.1 and rotation variance by 0.01 per notch,
                        // with no clamp.
                        if (_Keyboard.KeyDown(Keys.G))
                        {
                            ParralaxPaintRotation += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.1f;
                        }
                        if (_Keyboard.KeyDown(Keys.H))
                        {
                            ParralaxPaintRotationVariance += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 0.01f;
                        }
                        // J changes radius by 1 per notch, at least 1. Z and X change speed and
                        // speed variance by 1 per notch, each at least 1.
                        if (_Keyboard.KeyDown(Keys.J))
                        {
                            ParralaxPaintRadius += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 1f;
                            ParralaxPaintRadius = Maths.ClampInRange(ParralaxPaintRadius, 1, 100000);
                        }
                        if (_Keyboard.KeyDown(Keys.Z))
                        {
                            ParralaxPaintSpeed += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 1f;
                            ParralaxPaintSpeed = Maths.ClampInRange(ParralaxPaintSpeed, 1, 1000000);
                        }
                        if (_Keyboard.KeyDown(Keys.X))
                        {
                            ParralaxPaintSpeedVariance += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * 1f;
                            ParralaxPaintSpeedVariance = Maths.ClampInRange(ParralaxPaintSpeedVariance, 1, 1000000);
                        }
                        // L cycles the paint sprite, wrapping as the other sprite pickers do, and
                        // resets the radius to the length of the new sprite's SpriteMiddle.
                        if (_Keyboard.KeyDown(Keys.L))
                        {
                            int place = 0;
                            foreach (string s in GameManager._Sprites.Keys)
                            {
                                if (ParralaxPaintName == s)
                                {
                                    break;
                                }
                                else
                                {
                                    place++;
                                }
                            }
                            place += (int)((mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier);
                            if (place >= GameManager._Sprites.Values.Count)
                            {
                                place = 0;
                            }
                            if (place < 0)
                            {
                                place = GameManager._Sprites.Values.Count - 1;
                            }
                            ParralaxPaintName = GameManager._Sprites.Keys.ElementAt(place);
                            ParralaxPaintRadius = GameManager._Sprites[ParralaxPaintName].SpriteMiddle.Length();

                        }

                        // Holding the left button paints on every frame. A layer is added only
                        // when the level's ParralaxRadialCheck returns false for this position,
                        // time, radius and sprite, and the mouse is inside 1280 × 720.
                        if (mouseState.LeftButton == ButtonState.Pressed)
                        {
                            if (!Levels[SelectedLevel].ParralaxRadialCheck(MouseLocation, millisecondsElapsed, ParralaxPaintRadius, ParralaxPaintName))
                            {
                                if (MouseLocation.X >= 0 && MouseLocation.X <= 1280 && MouseLocation.Y >= 0 && MouseLocation.Y <= 720)
                                {

                                    // The new layer starts now, with randomised speed, scale (not
                                    // below 0), rotation and depth, and with Repeat and Spacing 0.
                                    // Its X is centred on the mouse, and the sprite centre's Y
                                    // becomes a start-time offset. Layers are re-sorted and the
                                    // preview is rebuilt after each addition.
                                    Levels[SelectedLevel].ParralaxBackground.Add(new Parralax());
                                    int place = Levels[SelectedLevel].ParralaxBackground.Count - 1;
                                    Levels[SelectedLevel].ParralaxBackground[place].startTime = millisecondsElapsed;
                                    // Speed 200 with variance 40 gives 200 - 20 + r × 40 for r in
                                    // [0, 1), so from 180 up to but not including 220. Scale,
                                    // rotation and depth follow the same pattern.
                                    Levels[SelectedLevel].ParralaxBackground[place].Speed = ParralaxPaintSpeed - ParralaxPaintSpeedVariance / 2 + (float)(Maths.random.NextDouble() * ParralaxPaintSpeedVariance);
                                    Levels[SelectedLevel].ParralaxBackground[place].SetSpriteName(ParralaxPaintName);
                                    Levels[SelectedLevel].ParralaxBackground[place].Scale = ParralaxPaintScale - ParralaxPaintScaleVariance / 2 + (float)(Maths.random.NextDouble() * ParralaxPaintScaleVariance);
                                    Levels[SelectedLevel].ParralaxBackground[place].Scale = Maths.ClampInRange(Levels[SelectedLevel].ParralaxBackground[place].Scale, 0, 100000);
                                    Levels[SelectedLevel].ParralaxBackground[place].rotation = ParralaxPaintRotation - ParralaxPaintRotationVariance / 2 + (float)(Maths.random.NextDouble() * ParralaxPaintRotationVariance);
                                    Levels[SelectedLevel].ParralaxBackground[place].Location.X = MouseLocation.X - Levels[SelectedLevel].ParralaxBackground[place].AnimationFlyWeight.SpriteMiddle.X;
                                    Levels[SelectedLevel].ParralaxBackground[place].Repeat = 0;
                                    Levels[SelectedLevel].ParralaxBackground[place].Spacing = 0;
                                    Levels[SelectedLevel].ParralaxBackground[place].UpdateTimeInfo();
                                    Levels[SelectedLevel].ParralaxBackground[place].AdjustStartTimeByDistance(MouseLocation.Y + Levels[SelectedLevel].ParralaxBackground[place].AnimationFlyWeight.SpriteMiddle.Y);
                                    Levels[SelectedLevel].ParralaxBackground[place].Depth = ParralaxPaintDepth - ParralaxPaintDepthVariance / 2 + (float)(Maths.random.NextDouble() * ParralaxPaintDepthVariance);
                                    Levels[SelectedLevel].sortParralax();
                                    JumpToTime();
                                }

                            }

                        }
                        break;
                    }
            }


            // Timeline scroll, outside Path mode: with Ctrl and a wheel move, no spawn or parallax
            // selected, and neither A nor S held, the timeline moves 16.666666 × timeFactor ms per
            // notch. It stays at 0 or above and the preview is rebuilt. With F3 (timeFactor 16),
            // three notches move about 800 ms.
            if (Mode != EditMode.Path)
            {
                if ((SelectedSpawn == -1) && (selectedParralax == -1) && (!_Keyboard.KeyDown(Keys.A) && (!_Keyboard.KeyDown(Keys.S))) && (_Keyboard.KeyDown(Keys.LeftControl) && mouseState.ScrollWheelValue != mouseLastState.ScrollWheelValue))
                {
                    millisecondsElapsed += (mouseState.ScrollWheelValue - mouseLastState.ScrollWheelValue) / 120f * scrollMultiplier * (16.666666f *timeFactor);
                    if (millisecondsElapsed < 0)
                    {
                        millisecondsElapsed = 0;
                    }


                    JumpToTime();


                }
            }
            // F1 to F5 choose the time step. The fade message below reports it rounded, for
            // example 267 ms for F3.
            if (_Keyboard.KeyPress(Keys.F1))
            {
                timeFactor = 1;
            }
            if (_Keyboard.KeyPress(Keys.F2))
            {
                timeFactor = 4;
            }
            if (_Keyboard.KeyPress(Keys.F3))
            {
                timeFactor = 16;
            }
            if (_Keyboard.KeyPress(Keys.F4))
            {
                timeFactor = 64;
            }
            if (_Keyboard.KeyPress(Keys.F5))
            {
                timeFactor = 256;
            }
            // Outside Path mode, F6 and F7 cycle the level modes, and F9 saves and then plays the
            // selected level from the timeline position.
            if (Mode != EditMode.Path)
            {

                if (_Keyboard.KeyPress(Keys.F6))
                {
                    decreaseModeSelect();
                }
                if (_Keyboard.KeyPress(Keys.F7))
                {
                    increseModeSelect();
                }
                if (_Keyboard.KeyPress(Keys.F9))
                {
                    Save();
                    StartSelectedLevelAtTime();
                }
            }

            // Both timers add the frame's milliseconds. See DeleteDelay for how the second press
            // within the window is required.
            DeleteDelay += (float)gameTime.ElapsedGameTime.Milliseconds;
            EnterDelay += (float)gameTime.ElapsedGameTime.Milliseconds;
            if (_Keyboard.KeyPress(Keys.Delete) && DeleteDelay > 500)
            {
                DeleteDelay = 0;
            }
            if (_Keyboard.KeyPress(Keys.Enter) && EnterDelay > 500)
            {
                EnterDelay = 0;
            }

            // Shift with the wheel changes the grid by 16 px for each frame in which the wheel
            // moved, whatever the size of the delta, and shows the new size as a fade message.
            if (_Keyboard.KeyDown(Keys.LeftShift) || _Keyboard.KeyDown(Keys.RightShift))
            {
                if (mouseState.ScrollWheelValue > mouseLastState.ScrollWheelValue)
                {
                    increaseGridSize();
                    SetFadeWord("Grid size: " + GridSize.ToString() + " pixels");
                }
                else if (mouseState.ScrollWheelValue < mouseLastState.ScrollWheelValue)
                {
                    decreaseGridSize();
                    SetFadeWord("Grid size: " + GridSize.ToString() + " pixels");
                }
            }

            // The fade message loses one unit of alpha per second, so it disappears about a second
            // after SetFadeWord.
            fadeWordTime -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (Mode != EditMode.Path)
            {
                // The mode name is read back from the Editor menu, which F6 or F7 already updated
                // earlier in this frame.
                if (_Keyboard.KeyPress(Keys.F6) || _Keyboard.KeyPress(Keys.F7))
                {

                    SetFadeWord(GameManager._Menus["Editor"].GetControlText("Mode"));
                }
                if (_Keyboard.KeyPress(Keys.F1) || _Keyboard.KeyPress(Keys.F2) || _Keyboard.KeyPress(Keys.F3) || _Keyboard.KeyPress(Keys.F4) || _Keyboard.KeyPress(Keys.F5))
                {
                    SetFadeWord("Time interval " + Math.Round(16.666666f * timeFactor).ToString() + "ms");
                }

            }
            // These checks run after F11 and F12 have changed Mode this frame, so they test the
            // new mode.
            if (_Keyboard.KeyPress(Keys.F11) && Mode == EditMode.Path)
            {
                SetFadeWord("Path Editor");
            }
            if (_Keyboard.KeyPress(Keys.F12) && Mode != EditMode.Path)
            {
                SetFadeWord("Level Editor");
            }


        }

        /// <summary>
        /// Rebuilds the preview at millisecondsElapsed. Live enemies are removed. Each spawn's
        /// counters are reset, with sinceLastSpawn set to its spawnRate, before it jumps to the
        /// time. Every parallax layer and zone of the selected level jumps as well.
        /// </summary>
        public static void JumpToTime()
        {
            DestroyEnemies();
            for (int i = 0; i != Levels[SelectedLevel].Spawns.Count; i++)
            {
                Levels[SelectedLevel].Spawns[i].Spawned = 0;
                Levels[SelectedLevel].Spawns[i].sinceLastSpawn = Levels[SelectedLevel].Spawns[i].spawnRate;
                Levels[SelectedLevel].Spawns[i].isSpawning = false;
                Levels[SelectedLevel].Spawns[i].JumpToTime(millisecondsElapsed);
            }
            foreach (Parralax par in Levels[SelectedLevel].ParralaxBackground)
            {
                par.JumpToTime(millisecondsElapsed);
            }
            foreach (Zone z in Levels[SelectedLevel].Zones)
            {
                z.JumpToTime(millisecondsElapsed);
            }
        }

        /// <summary>
        /// Draws the overlay for the current mode. It expects an open SpriteBatch on entry and
        /// leaves one open. Each raw line-strip draw ends the batch, draws through the graphics
        /// device, and begins a new deferred, non-premultiplied batch.
        /// </summary>
        public static void Draw(GameTime gameTime)
        {
            switch (Mode)
            {
                case EditMode.Path://PATHS
                    {

                        // The batch is ended so the line strip through the working path's nodes
                        // can be drawn directly, in black.
                        GameManager._SpriteBatch.End();

                        if ((workingPath != -1) && (workingPath < Paths.Count) && (Paths[workingPath].path.Count > 0))
                        {
                            int length = Paths[workingPath].path.Count;
                            VertexPositionColorTexture[] vertices = new VertexPositionColorTexture[Paths[workingPath].path.Count];
                            int[] ints = new int[Paths[workingPath].path.Count];

                            for (int i = 0; i < Paths[workingPath].path.Count; i++)
                            {
                                vertices[i] = new VertexPositionColorTexture(new Vector3(Paths[workingPath].path[i].Location, 0), Color.Black, Vector2.Zero);
                                ints[i] = i;
                            }
                            // A line strip over n indices draws n - 1 segments, one between each
                            // pair of neighbouring nodes.
                            GameManager._Graphics.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.LineStrip, vertices, 0, length, ints, 0, length - 1);
                        }



                        // The batch is restarted for the node sprites and text that follow.
                        GameManager._SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);




                        if ((workingPath != -1) && (workingPath < Paths.Count) && (Paths[workingPath].path.Count > 0))
                        {
                            // Each node sprite is drawn centred on its location. It turns black
                            // when the mouse is within the same 8 px pick range Update uses,
                            // showing which node a click would take.
                            for (int i = 0; i != Paths[workingPath].path.Count; i++)//drawing path vertices
                            {
                                Color DRAWCOLOUR = Paths[workingPath].path[i].nodeColour;
                                if (Maths.distance(Paths[workingPath].path[i].Location + vertex.SpriteMiddle, MouseLocation) < 8)
                                {
                                    DRAWCOLOUR = Color.Black;
                                }
                                vertex.Draw(gameTime, Paths[workingPath].path[i].Location - vertex.SpriteMiddle, SpriteEffects.None, 1f, DRAWCOLOUR, 1);
                            }
                        }

                        // With a node carried, its values are listed. Otherwise the template's
                        // values are listed, which the next placed node will copy.
                        if ((workingPath != -1) && (workingNode != -1))
                        {
                            resetStartDraw(475);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Path Name: " + Paths[workingPath].Name, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Speed: " + Paths[workingPath].path[workingNode].Speed, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Firing: " + Paths[workingPath].path[workingNode].Firing, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Loop Path: " + Paths[workingPath].path[workingNode].LoopPath, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Loop Node: " + Paths[workingPath].path[workingNode].LoopNode, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Color ", new Vector2(20, StartDraw), Paths[workingPath].path[workingNode].nodeColour);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Turn Speed: " + Paths[workingPath].path[workingNode].turnSpeed, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Fade: " + Paths[workingPath].path[workingNode].fade, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Fade Rate: " + Paths[workingPath].path[workingNode].fadeRate, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Wait: " + Paths[workingPath].path[workingNode].Wait, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Acceleration: " + Paths[workingPath].path[workingNode].Acceleration, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Collidable: " + Paths[workingPath].path[workingNode].Collidable, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Invulnerable: " + Paths[workingPath].path[workingNode].Invulnerable, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Scale: " + Paths[workingPath].path[workingNode].Size, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Scale Change: " + Paths[workingPath].path[workingNode].SizeChange, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Path ID : " + Paths[workingPath].ID.ToString(), new Vector2(20, StartDraw), textColor);






                        }
                        else
                        {
                            resetStartDraw(475);
                            if ((workingPath != -1) && (workingPath < Paths.Count))
                            {
                                GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Path Name: " + Paths[workingPath].Name, new Vector2(20, StartDraw), textColor);
                            }
                            else
                            {
                                GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "", new Vector2(20, StartDraw), textColor);
                            }
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Speed: " + pathingNode.Speed, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Firing: " + pathingNode.Firing, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Loop Path: " + pathingNode.LoopPath, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Loop Node: " + pathingNode.LoopNode, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Color ", new Vector2(20, StartDraw), pathingNode.nodeColour);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Turn Speed: " + pathingNode.turnSpeed, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Fade: " + pathingNode.fade, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Fade Rate: " + pathingNode.fadeRate, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Wait: " + pathingNode.Wait, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Acceleration: " + pathingNode.Acceleration, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Collidable: " + pathingNode.Collidable, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Invulnerable: " + pathingNode.Invulnerable, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Scale: " + pathingNode.Size, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Scale Change: " + pathingNode.SizeChange, new Vector2(20, StartDraw), textColor);



                        }
                        // Key labels restart from the same base, so each letter sits on the row of
                        // the value its key edits.
                        resetStartDraw(475);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Q", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "A", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "S", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "D", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "F", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "G", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "H", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "J", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "K", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "L", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Z", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "X", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "C", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "B", new Vector2(5, StartDraw), Color.Yellow);
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "N", new Vector2(5, StartDraw), Color.Yellow);
                        break;
                    }


                // Every level mode shares this branch. The level draws itself at the timeline
                // time, and then come spawn paths, zone outlines, node markers, the clock, and the
                // panel for whatever is selected.
                default:
                    {

                        Levels[SelectedLevel].DrawForEditor(gameTime, millisecondsElapsed);
                        #region drawing spawn points
                        int i = 0;
                        for (int j = 0; j != Levels[SelectedLevel].Spawns.Count; j++)
                        {
                            bool draw = false;

                            // Player filter. The default case covers -1, so every spawn is drawn.
                            switch (numberOfPlayers)
                            {
                                case 1:
                                    if (Levels[SelectedLevel].Spawns[j].OnePlayer)
                                    {
                                        draw = true;
                                    }
                                    break;
                                case 2:
                                    if (Levels[SelectedLevel].Spawns[j].TwoPlayers)
                                    {
                                        draw = true;
                                    }
                                    break;
                                case 3:
                                    if (Levels[SelectedLevel].Spawns[j].ThreePlayers)
                                    {
                                        draw = true;
                                    }
                                    break;
                                case 4:
                                    if (Levels[SelectedLevel].Spawns[j].FourPlayers)
                                    {
                                        draw = true;
                                    }
                                    break;
                                default:
                                    draw = true;
                                    break;
                            }


                            if (draw)
                            {

                                if (Levels[SelectedLevel].Spawns[j].ActiveAtTime(millisecondsElapsed))
                                {


                                    if (i == SelectedSpawn)
                                    {
                                        GameManager.DrawRectangle(gameTime, new Vector2(-10, -10), new Vector2(2, 2), new Color((float)Maths.random.NextDouble(), (float)Maths.random.NextDouble(), (float)Maths.random.NextDouble()));
                                    }
                                    else
                                    {
                                        GameManager.DrawRectangle(gameTime, new Vector2(-10, -10), new Vector2(2, 2), Color.Black);
                                    }

                                    // Ending the batch lets the graphics device draw raw lines.
                                    // The batch is begun again before the next spawn.
                                    GameManager._SpriteBatch.End();

                                    List<PathingNode> adjusted = Levels[SelectedLevel].Spawns[j].getAdjustedPath();
                                    int length = adjusted.Count;
                                    VertexPositionColorTexture[] vertices = new VertexPositionColorTexture[adjusted.Count];
                                    int[] ints = new int[adjusted.Count];


                                    // The spawn map is drawn as a white line strip through every
                                    // fifth entry, offset by the enemy sprite's centre scaled by
                                    // EnemyScale. 23 entries give points 0, 5, 10, 15 and 20: 5
                                    // vertices and 4 segments.
                                    int length2 = Levels[SelectedLevel].Spawns[j].SpawnMap.Count;
                                    if (length2 > 0)
                                    {
                                        vertices = new VertexPositionColorTexture[length2];
                                        ints = new int[length2];
                                        int k = 0;


                                        for (int q = 0; q < length2; q += 5)
                                        {
                                            vertices[k] = new VertexPositionColorTexture(new Vector3(Levels[SelectedLevel].Spawns[j].SpawnMap.Values.ElementAt(q).Location + (Levels[SelectedLevel].Spawns[j].SpawnMap.Values.ElementAt(q).AnimationFlyWeight.SpriteMiddle * Levels[SelectedLevel].Spawns[j].EnemyScale), 0), Color.White, Vector2.Zero);
                                            ints[k] = k;
                                            k++;
                                        }



                                        GameManager._Graphics.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.LineStrip, vertices, 0, k, ints, 0, k - 1);
                                    }

                                    GameManager._SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                                }
                            }
                            i++;
                        }
                        #endregion
                        #region drawing zones
                        for (int j = 0; j != Levels[SelectedLevel].Zones.Count; j++)
                        {
                            if (Levels[SelectedLevel].Zones[j].ActiveAtTime(millisecondsElapsed))
                            {
                                GameManager._SpriteBatch.End();

                                // Each active zone is outlined with 25 points spaced 2π/25 apart
                                // on its radius, joined in order by 24 segments.
                                int length = 25;
                                VertexPositionColorTexture[] vertices = new VertexPositionColorTexture[length];
                                int[] ints = new int[length];

                                if (length > 0)
                                {
                                    vertices = new VertexPositionColorTexture[length];
                                    ints = new int[length];
                                    int k = 0;


                                    for (int q = 0; q < length; q++)
                                    {
                                        Vector2 Location = Maths.pointOnACircle(Levels[SelectedLevel].Zones[j].radius, q * (2 * Math.PI / (25))) + Levels[SelectedLevel].Zones[j].Location;
                                        vertices[k] = new VertexPositionColorTexture(new Vector3(Location, 0), Color.White, Vector2.Zero);
                                        ints[k] = k;
                                        k++;
                                    }



                                    GameManager._Graphics.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.LineStrip, vertices, 0, k, ints, 0, k - 1);
                                }

                                GameManager._SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                            }
                        }
                        #endregion
                        #region drawing vertices



                        i = 0;
                        for (int j = 0; j != Levels[SelectedLevel].Spawns.Count; j++)
                        {
                            bool draw = false;

                            switch (numberOfPlayers)
                            {
                                case 1:
                                    if (Levels[SelectedLevel].Spawns[j].OnePlayer)
                                    {
                                        draw = true;
                                    }
                                    break;
                                case 2:
                                    if (Levels[SelectedLevel].Spawns[j].TwoPlayers)
                                    {
                                        draw = true;
                                    }
                                    break;
                                case 3:
                                    if (Levels[SelectedLevel].Spawns[j].ThreePlayers)
                                    {
                                        draw = true;
                                    }
                                    break;
                                case 4:
                                    if (Levels[SelectedLevel].Spawns[j].FourPlayers)
                                    {
                                        draw = true;
                                    }
                                    break;
                                default:
                                    draw = true;
                                    break;
                            }


                            if (draw)
                            {

                                // Node markers use the spawn's colour. The selected spawn gets a
                                // new random colour every frame, so it flickers.
                                Color c = Levels[SelectedLevel].Spawns[j].color;

                                if (SelectedSpawn == i)
                                {
                                    c = new Color((float)Maths.random.NextDouble(), (float)Maths.random.NextDouble(), (float)Maths.random.NextDouble());
                                }
                                if (Levels[SelectedLevel].Spawns[j].ActiveAtTime(millisecondsElapsed))
                                {
                                    List<PathingNode> adjusted = Levels[SelectedLevel].Spawns[j].getAdjustedPath();
                                    foreach (PathingNode nod in adjusted)
                                    {
                                        vertex.Draw(gameTime, nod.Location - vertex.SpriteMiddle, SpriteEffects.None, 1, c, 1);
                                    }

                                }
                            }
                            i++;
                        }




                        // The timeline position is shown as a TimeSpan string at the top left.
                        GameTime editorTime = new GameTime(new TimeSpan(0, 0, 0, 0, (int)millisecondsElapsed), new TimeSpan());
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], editorTime.TotalGameTime.ToString(), new Vector2(10, 10), Color.Red);
                        #endregion
                        #region drawing displays
                        // Panel for the selected spawn, with its key labels in a second column
                        // started from the same base.
                        if (SelectedSpawn >= 0)
                        {
                            resetStartDraw(370);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Scale:" + Levels[SelectedLevel].Spawns[SelectedSpawn].Scale, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Rotate:" + Levels[SelectedLevel].Spawns[SelectedSpawn].Rotate, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Location: X - " + Levels[SelectedLevel].Spawns[SelectedSpawn].Location.X + " Y - " + Levels[SelectedLevel].Spawns[SelectedSpawn].Location.Y, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Flip Horizontal:" + Levels[SelectedLevel].Spawns[SelectedSpawn].FlipHorizontal, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Flip Verticle:" + Levels[SelectedLevel].Spawns[SelectedSpawn].FlipVerticle, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Speed Scale:" + Levels[SelectedLevel].Spawns[SelectedSpawn].speedScale, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Spawn Rate:" + Levels[SelectedLevel].Spawns[SelectedSpawn].spawnRate, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Spawn Number:" + Levels[SelectedLevel].Spawns[SelectedSpawn].SpawnAmount, new Vector2(20, StartDraw), textColor);
                            // The path name is looked up by PathID through LevelManager rather
                            // than by PathIndex.
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Path Name:" + Paths[LevelManager.getPathIndexFromID(Levels[SelectedLevel].Spawns[SelectedSpawn].PathID)].Name, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Turn Scale: " + Levels[SelectedLevel].Spawns[SelectedSpawn].turnScale.ToString(), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Enemy Scale: " + Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyScale.ToString(), new Vector2(20, StartDraw), textColor);

                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Force Collidable: " + Levels[SelectedLevel].Spawns[SelectedSpawn].forceCollidable.ToString(), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Force Invulnerable: " + Levels[SelectedLevel].Spawns[SelectedSpawn].forceInvulnerable.ToString(), new Vector2(20, StartDraw), textColor);


                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Sprite: " + Levels[SelectedLevel].Spawns[SelectedSpawn].EnemySprite.ToString(), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "AI Routine: " + Levels[SelectedLevel].Spawns[SelectedSpawn].aiType.ToString("g"), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Enemy Weapon: " + Levels[SelectedLevel].Spawns[SelectedSpawn].EnemyWeapon.ToString("g"), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Dir Align: " + Levels[SelectedLevel].Spawns[SelectedSpawn].AlignWithDirection.ToString(), new Vector2(20, StartDraw), textColor);

                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "One Player: " + Levels[SelectedLevel].Spawns[SelectedSpawn].OnePlayer.ToString(), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Two Players: " + Levels[SelectedLevel].Spawns[SelectedSpawn].TwoPlayers.ToString(), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Three Players: " + Levels[SelectedLevel].Spawns[SelectedSpawn].ThreePlayers.ToString(), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Four Players: " + Levels[SelectedLevel].Spawns[SelectedSpawn].FourPlayers.ToString(), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "StartTime: " + new TimeSpan(0, 0, 0, 0, (int)Levels[SelectedLevel].Spawns[SelectedSpawn].millisecondsElapsed), new Vector2(20, StartDraw), textColor);
                            resetStartDraw(370);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Q", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "W", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "E", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "R", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "T", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Y", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "U", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "I", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "O", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "P", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "S", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "D", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "F", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "G", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "H", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "J", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "K", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "1", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "2", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "3", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "4", new Vector2(5, StartDraw), Color.Yellow);

                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "ALT", new Vector2(-2, StartDraw), Color.Yellow);
                        }
                        #endregion

                        // Panel for the selected parallax layer at base 560. The blank first label
                        // sits beside X Location, which is changed by dragging.
                        if (selectedParralax >= 0)
                        {
                            resetStartDraw(560);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "X Location:" + Levels[SelectedLevel].ParralaxBackground[selectedParralax].Location.X, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Depth:" + Levels[SelectedLevel].ParralaxBackground[selectedParralax].Depth, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Speed:" + Levels[SelectedLevel].ParralaxBackground[selectedParralax].Speed, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Repeat:" + Levels[SelectedLevel].ParralaxBackground[selectedParralax].Repeat, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Spacing:" + Levels[SelectedLevel].ParralaxBackground[selectedParralax].Spacing, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Sprite Name" + Levels[SelectedLevel].ParralaxBackground[selectedParralax].GetSpriteName(), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Scale: " + Levels[SelectedLevel].ParralaxBackground[selectedParralax].Scale.ToString(), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Rotation: " + Levels[SelectedLevel].ParralaxBackground[selectedParralax].rotation.ToString(), new Vector2(20, StartDraw), textColor);

                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Start Time:" + new TimeSpan(0, 0, 0, 0, (int)Levels[SelectedLevel].ParralaxBackground[selectedParralax].startTime), new Vector2(20, StartDraw), textColor);
                            resetStartDraw(560);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "A", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "S", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "D", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "F", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "G", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "J", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "K", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "ALT", new Vector2(-2, StartDraw), Color.Yellow);
                        }

                        // The warp, music, zone and section panels draw only in their own modes
                        // and only when there is an item to show.
                        if (Mode == EditMode.Warp && Levels[SelectedLevel].Warps.Count > 0)
                        {
                            resetStartDraw(560);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Branch Out: " + Levels[SelectedLevel].Warps[selectedWarp].BranchOut, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Branch Back In: " + Levels[SelectedLevel].Warps[selectedWarp].BranchIn, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Token Requirements: " + Levels[SelectedLevel].Warps[selectedWarp].TokenRequirements, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Warp To Level : " + Levels[SelectedLevel].Warps[selectedWarp].Destination, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Start Time: " + new TimeSpan(0, 0, 0, 0, (int)Levels[SelectedLevel].Warps[selectedWarp].WarpTime), new Vector2(20, StartDraw), textColor);

                            resetStartDraw(560);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "A", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "S", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "D", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "F", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "ALT", new Vector2(-2, StartDraw), Color.Yellow);
                        }
                        if (Mode == EditMode.Music && Levels[SelectedLevel].Music.Count > 0)
                        {
                            resetStartDraw(560);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Fade In: " + Levels[SelectedLevel].Music[selectedMusic].fadeInTime, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Fade Out: " + Levels[SelectedLevel].Music[selectedMusic].fadeOut, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Start Time: " + new TimeSpan(0, 0, 0, 0, (int)Levels[SelectedLevel].Music[selectedMusic].startTime), new Vector2(20, StartDraw), textColor);

                            resetStartDraw(560);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "A", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "S", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "ALT", new Vector2(-2, StartDraw), Color.Yellow);
                        }

                        if (Mode == EditMode.Zone && Levels[SelectedLevel].Zones.Count > 0 && SelectedZone >= 0)
                        {
                            resetStartDraw(560);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Speed: " + Levels[SelectedLevel].Zones[SelectedZone].speed, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Radius: " + Levels[SelectedLevel].Zones[SelectedZone].radius, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Token Change: " + Levels[SelectedLevel].Zones[SelectedZone].tokenValue, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Start Time: " + new TimeSpan(0, 0, 0, 0, (int)Levels[SelectedLevel].Zones[SelectedZone].startTime), new Vector2(20, StartDraw), textColor);

                            resetStartDraw(560);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "A", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "S", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "D", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "ALT", new Vector2(-2, StartDraw), Color.Yellow);
                        }

                        if (Mode == EditMode.SectionCopy)
                        {
                            resetStartDraw(560);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Start Time: " + new TimeSpan(0, 0, 0, 0, (int)startClipTime), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "End Time: " + new TimeSpan(0, 0, 0, 0, (int)endClipTime), new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Clip Parralax: " + clipParralax, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Clip Spawn: " + clipSpawn, new Vector2(20, StartDraw), textColor);




                            resetStartDraw(560);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "A", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "S", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "D", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "F", new Vector2(5, StartDraw), Color.Yellow);
                        }

                        // Paint mode preview. The sprite follows the mouse at the current scale
                        // and rotation. Circles of the paint radius, the same value passed to
                        // ParralaxRadialCheck, are drawn around every active layer using this
                        // sprite and around the mouse.
                        if (Mode == EditMode.ParralaxPaint)
                        {
                            GameManager._Sprites[ParralaxPaintName].DrawRotated(gameTime, MouseLocation - GameManager._Sprites[ParralaxPaintName].SpriteMiddle * ParralaxPaintScale, SpriteEffects.None, 1, Color.White, 0, ParralaxPaintScale, ParralaxPaintRotation);
                            GameManager._Sprites["TopBar"].Draw(gameTime, new Vector2(-4000, -4000), SpriteEffects.None, 1, Color.Transparent, 0, 1);
                            for (i = 0; i != Levels[SelectedLevel].ParralaxBackground.Count; i++)
                            {
                                if (Levels[SelectedLevel].ParralaxBackground[i].ActiveAtTime(millisecondsElapsed) && Levels[SelectedLevel].ParralaxBackground[i].AnimationFlyWeight.SpriteName == ParralaxPaintName)
                                {
                                    GameManager._SpriteBatch.End();

                                    int length = 25;
                                    VertexPositionColorTexture[] vertices = new VertexPositionColorTexture[length];
                                    int[] ints = new int[length];

                                    if (length > 0)
                                    {
                                        vertices = new VertexPositionColorTexture[length];
                                        ints = new int[length];
                                        int k = 0;


                                        for (int j = 0; j < length; j++)
                                        {
                                            // Circles around existing layers are centred on the
                                            // layer location plus the sprite centre.
                                            Vector2 Location = Maths.pointOnACircle(ParralaxPaintRadius, j * (2 * Math.PI / (25))) + Levels[SelectedLevel].ParralaxBackground[i].Location + Levels[SelectedLevel].ParralaxBackground[i].AnimationFlyWeight.SpriteMiddle;
                                            vertices[k] = new VertexPositionColorTexture(new Vector3(Location, 0), Color.White, Vector2.Zero);
                                            ints[k] = k;
                                            k++;
                                        }




                                        GameManager._Graphics.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.LineStrip, vertices, 0, k, ints, 0, k - 1);
                                    }
                                    GameManager._SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                                }
                            }
                            GameManager._Sprites["TopBar"].Draw(gameTime, new Vector2(-4000, -4000), SpriteEffects.None, 1, Color.Transparent, 0, 1);

                            GameManager._SpriteBatch.End();

                            int length2 = 25;
                            VertexPositionColorTexture[] vertices2 = new VertexPositionColorTexture[length2];
                            int[] ints2 = new int[length2];

                            if (length2 > 0)
                            {
                                vertices2 = new VertexPositionColorTexture[length2];
                                ints2 = new int[length2];
                                int k = 0;


                                for (int j = 0; j < length2; j++)
                                {
                                    Vector2 Location = Maths.pointOnACircle(ParralaxPaintRadius, j * (2 * Math.PI / (25))) + MouseLocation;
                                    vertices2[k] = new VertexPositionColorTexture(new Vector3(Location, 0), Color.White, Vector2.Zero);
                                    ints2[k] = k;
                                    k++;
                                }




                                GameManager._Graphics.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.LineStrip, vertices2, 0, k, ints2, 0, k - 1);
                            }
                            GameManager._SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

                            resetStartDraw(500);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Depth:" + ParralaxPaintDepth, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Depth Variance" + ParralaxPaintDepthVariance, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Scale:" + ParralaxPaintScale, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Scale Variance%:" + ParralaxPaintScaleVariance, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Rotation: " + ParralaxPaintRotation, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Rotation Variance: " + ParralaxPaintRotationVariance, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Radial Space:" + ParralaxPaintRadius, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Radial Space Variance:" + ParralaxPaintRadiusVariance, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Sprite Name" + ParralaxPaintName, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Speed:" + ParralaxPaintSpeed, new Vector2(20, StartDraw), textColor);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Speed Variance" + ParralaxPaintSpeedVariance, new Vector2(20, StartDraw), textColor);




                            resetStartDraw(500);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "A", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "S", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "D", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "F", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "G", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "H", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "J", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "K", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "L", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "Z", new Vector2(5, StartDraw), Color.Yellow);
                            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Editor"], "X", new Vector2(5, StartDraw), Color.Yellow);
                        }
                        break;
                    }
            }

            #region finish drawing

            // Grid lines are 1 px rectangles every GridSize pixels across 1280 × 720. With
            // GridSize 64 that gives 20 vertical and 12 horizontal lines.
            if ((showGrid) && GridSize > 0)
            {
                float i = 0;
                while (i < 1280)
                {
                    GameManager.DrawRectangle(gameTime, new Vector2(i, 0), new Vector2(1, 720), gridColor);
                    i += GridSize;
                }
                float j = 0;
                while (j < 720)
                {
                    GameManager.DrawRectangle(gameTime, new Vector2(0, j), new Vector2(1280, 1), gridColor);
                    j += GridSize;
                }
            }



            // The cursor sprite is drawn last, centred on the snapped mouse position, so it sits
            // over everything else.
            pointer.Draw(gameTime, MouseLocation - pointer.SpriteMiddle, SpriteEffects.None, 1f, Color.White, 1f);


            // The fade message is red, with alpha equal to the time left.
            if (fadeWordTime > 0)
            {
                GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Default"], FadeWord, new Vector2(200, 0), new Color(255, 0, 0, fadeWordTime));
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Shows a message at full alpha. Update then lowers fadeWordTime by one per second, so
        /// Draw fades the message out.
        /// </summary>
        public static void SetFadeWord(string word)
        {
            FadeWord = word;
            fadeWordTime = 1;
        }
    }
}
