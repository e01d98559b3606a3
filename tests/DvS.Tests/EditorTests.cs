using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace DvS.Tests
{
    /// <summary>
    /// The level editor's jobs, run by EditorManager's own code. EditorManager and _Keyboard are
    /// internal to the game, so they are reached by name. A key press is one EditorManager.Update
    /// with _Keyboard holding exactly those keys newly down; the mouse is the real, idle pointer.
    /// Jobs done only with mouse buttons or the wheel go through the calls their handlers make.
    /// Each test works on a level of its own from New Level, removed again afterwards.
    /// </summary>
    [Collection("Game")]
    public class EditorTests : IDisposable
    {
        private const BindingFlags Statics = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
        private static readonly Type Editor = typeof(Game1).Assembly.GetType("DvS.EditorManager");
        private static readonly Type Keyboard = typeof(Game1).Assembly.GetType("DvS._Keyboard");
        private static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));
        private static readonly string SavedFile = Path.Combine(AppContext.BaseDirectory, "Content", "LevelsPaths.xml");

        private readonly GameFixture fixture;
        private readonly int shippedLevels = LevelManager.Levels.Count;

        public EditorTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        public void Dispose()
        {
            SetKeys(new KeyboardState());
            LevelManager.Levels.RemoveRange(shippedLevels, LevelManager.Levels.Count - shippedLevels);
            Set("SelectedLevel", 0);
            Clock = 0;
            GameManager.endGame();
            LevelManager.inProgressLevel = null;
            EntityManager.Enemies.Clear();
            EntityManager.pause = false;
            GameManager.State = GameState.InMenu;
        }

        private static object Get(string field)
        {
            return Editor.GetField(field, Statics).GetValue(null);
        }

        private static void Set(string field, object value)
        {
            Editor.GetField(field, Statics).SetValue(null, value);
        }

        private static void Call(string method)
        {
            Editor.GetMethod(method, Statics, Type.EmptyTypes).Invoke(null, null);
        }

        private static float Clock
        {
            set { Set("millisecondsElapsed", value); }
        }

        private static Level Current
        {
            get { return LevelManager.Levels[(int)Get("SelectedLevel")]; }
        }

        private static void SetKeys(KeyboardState keys)
        {
            Keyboard.GetField("lastKeyboardState", Statics).SetValue(null, new KeyboardState());
            Keyboard.GetField("keyboardState", Statics).SetValue(null, keys);
        }

        /// <summary>One editor frame in which these keys have just gone down.</summary>
        private static void Press(params Keys[] keys)
        {
            SetKeys(new KeyboardState(keys));
            Editor.GetMethod("Update").Invoke(null, new object[] { Frame });
        }

        /// <summary>
        /// F11 then F12, which always readies the level editor with its clock frozen, then the
        /// panel's Mode Select until it shows this mode.
        /// </summary>
        private static void Mode(string mode)
        {
            Press(Keys.F11);
            Press(Keys.F12);
            do
            {
                Call("increseModeSelect");
            }
            while (GameManager._Menus["Editor"].GetControlText("Mode") != mode);
        }

        private static Level NewLevelIn(string mode)
        {
            Mode(mode);
            Call("NewLevel");
            return Current;
        }

        /// <summary>Enables the menu and activates its control at this height.</summary>
        private static void Choose(Menu menu, float y)
        {
            menu.Enable();
            for (int i = 0; i < 20 && menu.GetCurrentControlPosition().Y != menu.Position.Y + y; i++)
            {
                menu.MoveSelection(1);
            }
            menu.ActivateNow();
        }

        private static string Describe(IEnumerable<PathClass> paths, IEnumerable<Level> levels)
        {
            return string.Join("\n", paths.Select(p => p.ID + " " + p.Name + ":" + string.Join(" ", p.path.Select(n => n.Location + "/" + n.Speed))))
                + "\n" + string.Join("\n", levels.Select(l => l.LevelID
                    + " spawns " + string.Join(" ", l.Spawns.Select(s => s.Location + "@" + s.millisecondsElapsed + "+" + s.totalTime + " " + s.PathID + s.EnemySprite + s.forceCollidable))
                    + " layers " + string.Join(" ", l.ParralaxBackground.Select(b => b.SpriteName + "@" + b.startTime + " " + b.Location.X + " " + b.Depth))
                    + " warps " + string.Join(" ", l.Warps.Select(w => w.Destination + "@" + w.WarpTime))
                    + " zones " + string.Join(" ", l.Zones.Select(z => z.Location + "@" + z.startTime + " " + z.radius))
                    + " music " + string.Join(" ", l.Music.Select(m => m.fadeInTime + "/" + m.fadeOut))));
        }

        [Fact]
        public void SaveThenInitGivesBackTheSamePathsAndLevels()
        {
            NewLevelIn("Zone");
            Press(Keys.OemPlus);
            Mode("Music");
            Press(Keys.OemPlus);
            List<PathClass> paths = LevelManager.Paths;
            List<Level> levels = LevelManager.Levels;
            List<HighScores> scores = GameManager._ListOfHighScores;
            string before = Describe(paths, levels);
            byte[] shipped = File.ReadAllBytes(SavedFile);
            try
            {
                Call("Save");
                Set("Paths", new List<PathClass>());
                Set("Levels", new List<Level>());
                Call("init");

                Assert.Equal(before, Describe(LevelManager.Paths.Take(paths.Count), LevelManager.Levels));
            }
            finally
            {
                File.WriteAllBytes(SavedFile, shipped);
                Set("Paths", LevelManager.Paths = paths);
                Set("Levels", LevelManager.Levels = levels);
                GameManager._ListOfHighScores = scores;
            }
        }

        [Fact]
        public void LevelEditorOnTheMainMenuOpensTheEditorAndItsExitComesBack()
        {
            Choose(GameManager._Menus["Main"], 390);
            Assert.Equal(GameState.InEditor, GameManager.State);
            fixture.Frames(2);

            Choose(GameManager._Menus["Editor"], 560);
            Assert.Equal(GameState.InMenu, GameManager.State);
            Assert.True(GameManager._Menus["Main"].Active);
            GameManager._Menus["Main"].Deactivate();
        }

        [Fact]
        public void PathMadeAndNamedIsKeptForTheLevelEditor()
        {
            Press(Keys.F11);
            Press(Keys.OemPlus);
            PathClass path = LevelManager.Paths[LevelManager.Paths.Count - 1];
            // What two clicks leave: a node at each.
            path.path.Add(new PathingNode(new Vector2(100, 100), LevelManager.Paths[0].path[0]));
            path.path.Add(new PathingNode(new Vector2(300, 400), LevelManager.Paths[0].path[0]));
            Press(Keys.Q);
            Press(Keys.Z);
            Press(Keys.Left, Keys.Tab, Keys.Escape, Keys.LeftControl);
            Press(Keys.A);
            Press(Keys.Enter);
            Press(Keys.F12);

            Assert.Contains(path, LevelManager.Paths);
            Assert.EndsWith("za", path.Name);
            Assert.Equal(new Vector2(200, 300), path.path[1].Location - path.path[0].Location);
            LevelManager.Paths.Remove(path);
        }

        [DllImport("libSDL2-2.0.so.0")]
        private static extern void SDL_PumpEvents();

        /// <summary>
        /// One editor frame with this mouse button held down on the display, and one with it let
        /// go. The game reads the pointer from the display once SDL has taken in its events.
        /// </summary>
        private static void Click(int button)
        {
            foreach (string step in new[] { "mousemove 640 360 mousemove_relative 1 0 mousedown ", "mouseup " })
            {
                Process.Start("xdotool", step + button).WaitForExit();
                Thread.Sleep(50);
                SDL_PumpEvents();
                Press();
            }
        }

        [Fact]
        public void NewPathCancelledByARightClickLeavesTheOtherPathsToEdit()
        {
            Press(Keys.F11);
            int paths = LevelManager.Paths.Count;
            int flown = LevelManager.Paths.Count(p => p.path.Count > 1);
            Press(Keys.OemPlus);
            // A click starts the new path with two nodes, the second held; a right click drops
            // that node, and the path with the one left.
            Click(1);
            Assert.Equal(2, LevelManager.Paths[paths].path.Count);
            Click(3);
            Assert.Equal(paths, LevelManager.Paths.Count);

            // Naming, a new path and the level editor then work on the paths still there.
            Press(Keys.Q);
            Press(Keys.Enter);
            Press(Keys.OemPlus);
            Press(Keys.F12);
            Assert.Equal(flown, LevelManager.Paths.Count);
        }

        [Fact]
        public void SpawnAddedSetAndMovedByCutAndPaste()
        {
            Level level = NewLevelIn("Spawn");
            Clock = 2000;
            Press(Keys.OemPlus);
            Assert.Equal(2000f, level.Spawns.Single().millisecondsElapsed);
            Press(Keys.D);
            Clock = 6000;
            Press(Keys.LeftControl, Keys.X);
            Press(Keys.LeftControl, Keys.V);

            Spawn moved = level.Spawns.Single();
            Assert.Equal(6000f, moved.millisecondsElapsed);
            Assert.Equal((Vector2)Get("MouseLocation"), moved.Location);
            Assert.Equal(0, moved.forceCollidable);
        }

        [Fact]
        public void ParallaxLayerAddedNowAndPastedAtTheClock()
        {
            Level level = NewLevelIn("Parralax");
            Clock = 3000;
            Press(Keys.OemPlus);
            Assert.True(level.ParralaxBackground.Single().ActiveAtTime(3000));
            Press(Keys.LeftControl, Keys.C);
            Clock = 90000;
            Press(Keys.LeftControl, Keys.V);

            Assert.Equal(2, level.ParralaxBackground.Count);
            Assert.True(level.ParralaxBackground[1].ActiveAtTime(90000));
            Assert.False(level.ParralaxBackground[1].PastActiveTime(90000));
        }

        [Fact]
        public void ScaledLayerJumpsToWhereItScrollsTo()
        {
            // The 720 px starfield at half size, 200 px/s, leaves the screen 3.6 s after it starts.
            Parralax layer = new Parralax();
            layer.Scale = 0.5f;
            layer.Repeat = 2;
            layer.JumpToTime(3600);
            for (int i = 0; i < 250; i++)
            {
                layer.Update(Frame);
            }
            float scrolled = layer.Location.Y;

            layer.JumpToTime(7600);
            Assert.Equal(scrolled, layer.Location.Y, 0.5);
        }

        [Fact]
        public void EndlessLayerDrawsEveryTileAtItsDepth()
        {
            // Level.Draw sorts by depth: a pink layer at 0.5 covers an endless Rage layer at 0.1.
            Level level = new Level();
            level.ParralaxBackground.Add(new Parralax("Rage", 0.1f, -1, 0f));
            level.ParralaxBackground.Add(new Parralax("PinkSquare", 0.5f, 0, 0f));
            level.ParralaxBackground[1].Location = Vector2.Zero;
            level.ParralaxBackground.ForEach(layer => layer.Active = true);

            GraphicsDevice device = fixture.Game.GraphicsDevice;
            Color[] pixels = new Color[16 * 16];
            using (RenderTarget2D target = new RenderTarget2D(device, 16, 16))
            {
                device.SetRenderTarget(target);
                GameManager._SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                level.Draw(Frame);
                GameManager._SpriteBatch.End();
                device.SetRenderTarget(null);
                target.GetData(pixels);
            }
            Assert.Equal(new Color(255, 105, 180), pixels[8 + 8 * 16]);
        }

        [Fact]
        public void MusicWarpAndZoneEntriesAreAdded()
        {
            Level level = NewLevelIn("Music");
            Press(Keys.OemPlus);
            Mode("Warp");
            Press(Keys.OemPlus);
            Press(Keys.A);
            Mode("Zone");
            Clock = 60000;
            Press(Keys.OemPlus);

            Assert.Single(level.Music);
            Assert.True(level.Warps.Single().BranchOut);
            Vector2 mouse = (Vector2)Get("MouseLocation");
            Assert.Equal(mouse, level.Zones.Single().Location);
            // Speed 10 px/s from 32 px above the top reaches the mouse now.
            Assert.Equal(60000 - (mouse.Y + 32) / 10 * 1000, level.Zones.Single().startTime);
        }

        /// <summary>Section Copy: A marks 0 s, S marks 10 s, Ctrl+C copies what lies between.</summary>
        private static void CopySectionFromZeroToTenSeconds()
        {
            Mode("Section Copy");
            Clock = 0;
            Press(Keys.A);
            Clock = 10000;
            Press(Keys.S);
            Press(Keys.LeftControl, Keys.C);
        }

        [Fact]
        public void SectionCopyPastesSpawnsAndLayersOnceAtTheClock()
        {
            Level level = NewLevelIn("Spawn");
            Clock = 5000;
            Press(Keys.OemPlus);
            Mode("Parralax");
            Press(Keys.OemPlus);
            CopySectionFromZeroToTenSeconds();
            Clock = 20000;
            Press(Keys.LeftControl, Keys.V);

            Assert.Equal(new[] { 5000f, 25000f }, level.Spawns.Select(s => s.millisecondsElapsed));
            Assert.Equal(2, level.ParralaxBackground.Count);
        }

        [Fact]
        public void SectionInsertPushesLaterSpawnsOnAndInsertsTheClipOnce()
        {
            Level level = NewLevelIn("Spawn");
            Clock = 5000;
            Press(Keys.OemPlus);
            Clock = 30000;
            Press(Keys.OemPlus);
            Mode("Parralax");
            Clock = 5000;
            Press(Keys.OemPlus);
            CopySectionFromZeroToTenSeconds();
            Clock = 20000;
            Press(Keys.LeftControl, Keys.B);
            Assert.Equal(2, level.ParralaxBackground.Count);
            Clock = 50000;
            Press(Keys.LeftControl, Keys.V);

            // The spawn at 30 s makes room for the 10 s clip; a later paste is still 5 s past its clock.
            Assert.Equal(new[] { 5000f, 40000f, 25000f, 55000f }, level.Spawns.Select(s => s.millisecondsElapsed));
            Assert.Equal(3, level.ParralaxBackground.Count);
        }

        [Fact]
        public void SpriteScrolledPastTheLastWithSpaceHeldWrapsToTheFirst()
        {
            Level level = NewLevelIn("Spawn");
            Press(Keys.OemPlus);
            level.Spawns[0].EnemySprite = GameManager._Sprites.Keys.Last();
            // One wheel notch up since the last editor frame; Space makes it ten sprites.
            MouseState mouse = Mouse.GetState();
            Set("mouseState", new MouseState(mouse.X, mouse.Y, mouse.ScrollWheelValue - 120, mouse.LeftButton, mouse.MiddleButton, mouse.RightButton, mouse.XButton1, mouse.XButton2));
            Press(Keys.G, Keys.Space);

            Assert.Equal(GameManager._Sprites.Keys.First(), level.Spawns[0].EnemySprite);
        }

        [Fact]
        public void ParallaxPaintLeavesOutSpotsAlreadyPainted()
        {
            // The paint handler's test before each dab: a same-sprite layer within twice the radius.
            Level level = NewLevelIn("Parralax Pain");
            Parralax dab = new Parralax();
            dab.SetSpriteName("Rage");
            dab.Location = new Vector2(400, 300);
            level.ParralaxBackground.Add(dab);
            float radius = dab.AnimationFlyWeight.SpriteMiddle.Length();
            Vector2 middle = dab.Location + dab.AnimationFlyWeight.SpriteMiddle;

            Assert.True(level.ParralaxRadialCheck(middle + new Vector2(radius, 0), 0, radius, "Rage"));
            Assert.False(level.ParralaxRadialCheck(middle + new Vector2(3 * radius, 0), 0, radius, "Rage"));
        }

        [Fact]
        public void ScrubbingTheClockRebuildsThePreviewAtThatTime()
        {
            // Ctrl+wheel sets the clock and calls JumpToTime; EntityManager.Update applies the
            // removals it queues.
            NewLevelIn("Spawn");
            Clock = 1000;
            Press(Keys.OemPlus);
            Clock = 2500;
            Call("JumpToTime");
            EntityManager.Update(Frame);
            Assert.Equal(4, EntityManager.Enemies.Count);

            Clock = 0;
            Call("JumpToTime");
            EntityManager.Update(Frame);
            Assert.Empty(EntityManager.Enemies);
        }

        [Fact]
        public void NewLevelShowsItsNameTakesANewOneAndLeavesNoLayerSelected()
        {
            NewLevelIn("Parralax");
            Press(Keys.OemPlus);
            Call("NewLevel");
            // Enter jumps to the selected layer's start: none may be selected in the new level.
            Press(Keys.Enter);
            Menu panel = GameManager._Menus["Editor"];
            Assert.Equal(Current.LevelID, panel.GetControlText("LevelName"));

            panel.UpdateControlText("LevelName", "Renamed");
            Call("SetLevelName");
            Assert.Equal("Renamed", Current.LevelID);
        }

        [Fact]
        public void LoadLevelBackToALevelWithMusicShowsIt()
        {
            Level level = NewLevelIn("Music");
            Press(Keys.OemPlus);
            Call("increaseLevelSelect");
            Call("decreaseLevelSelect");

            Assert.Same(level, Current);
            Assert.Equal(level.LevelID, GameManager._Menus["Editor"].GetControlText("LevelName"));
            GameManager.State = GameState.InEditor;
            GameManager.DrawBackground(Frame);
        }

        [Fact]
        public void F9SavesAndStartsPlayAtTheEditorsClockAndEGoesBack()
        {
            Level level = NewLevelIn("Spawn");
            Clock = 4000;
            Press(Keys.OemPlus);
            byte[] shipped = File.ReadAllBytes(SavedFile);
            // As a lost game leaves player one.
            GameManager.Players[0].lives = 0;
            try
            {
                Press(Keys.F9);

                Assert.Contains("<LEVELID>" + level.LevelID + "</LEVELID>", File.ReadAllText(SavedFile));
                Assert.Equal(GameState.InPlay, GameManager.State);
                Assert.Equal(4000, LevelManager.levelTime.TotalMilliseconds);
                Assert.Single(LevelManager.inProgressLevel.Spawns);

                // Player one plays on: no fade to Continue.
                GameManager.Update(Frame);
                Assert.False(LevelManager.InitiateBlankOut);

                // E in play goes back to the editor with no dragon left, and F9 plays again.
                SetKeys(new KeyboardState(Keys.E));
                GameManager.Update(Frame);
                Assert.Equal(GameState.InEditor, GameManager.State);
                Assert.Empty(EntityManager.PlayerAvatars);
                Press(Keys.F9);
                Assert.Equal(GameState.InPlay, GameManager.State);
                Assert.Equal(4000, LevelManager.levelTime.TotalMilliseconds);
            }
            finally
            {
                File.WriteAllBytes(SavedFile, shipped);
            }

            // Continue, once the lives are gone, starts a new game with player one's dragon.
            GameManager.ActivateContinueMenu();
            Choose(GameManager._Menus["Continue"], 370);
            Assert.Equal(GameState.InPlay, GameManager.State);
            Assert.Equal(9, GameManager.Players[0].lives);
            // Back on character select, player one holds no slot and is free to join one.
            GameManager.PlayerSelect();
            GameManager._Menus["Select"].Deactivate();
            Assert.False(GameManager.Players[0].Active);
        }

        [Fact]
        public void PlayGameOnTheMainMenuPlaysTheFourthLevelInTheList()
        {
            bool title = GameManager._Menus["Start"].Active;
            Choose(GameManager._Menus["Main"], 370);

            Assert.Equal(GameState.InPlay, GameManager.State);
            Assert.Equal(LevelManager.Levels[3].Spawns.Count, LevelManager.inProgressLevel.Spawns.Count);
            if (title)
            {
                GameManager._Menus["Start"].Enable();
            }
        }
    }
}
