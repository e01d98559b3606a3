using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace DvS.Tests
{
    /// <summary>
    /// The screens from start-up to game over, each reached the way the game reaches it: the
    /// menus' own buttons (moved onto and activated as Enter, A or Start would) and the calls the
    /// pads make, with the game's own loop run in between. Each test leaves the game on the main
    /// menu, or on the title for the start-up test.
    /// </summary>
    [Collection("Game")]
    public class ScreenTests
    {
        private static readonly Vector2 PlayButton = new Vector2(85, 630);
        private static readonly Vector2 ScoresButton = new Vector2(352, 630);
        private static readonly Vector2 CreditsButton = new Vector2(790, 630);
        private static readonly Vector2 ExitButton = new Vector2(1070, 630);

        private readonly GameFixture fixture;

        public ScreenTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        private static Menu Menus(string name)
        {
            return GameManager._Menus[name];
        }

        private void FramesUntil(Func<bool> done, int most)
        {
            for (int i = 0; i < most && !done(); i++)
                fixture.Frames(1);
        }

        /// <summary>
        /// Moves the menu's selection (as the arrows or the stick do) onto the control at this
        /// position in the menu.
        /// </summary>
        private static void Choose(Menu menu, Vector2 position)
        {
            for (int i = 0; i < 10 && menu.GetCurrentControlPosition() != menu.Position + position; i++)
                menu.MoveSelection(1);
            Assert.Equal(menu.Position + position, menu.GetCurrentControlPosition());
        }

        private void ToMainMenu()
        {
            GameManager.LoadMenu();
            fixture.Frames(1);
        }

        /// <summary>
        /// Player one alone has joined and confirmed on character select, and pressed Start.
        /// </summary>
        private void StartLevelOne()
        {
            ToMainMenu();
            GameManager.Players[0].Active = true;
            GameManager.Players[0].SelectedDragon = "Dragon1";
            GameManager.Players[1].Active = false;
            GameManager.StartGamePlay();
        }

        private void LeavePlay()
        {
            GameManager.ActivateContinueMenu();
            GameManager.Players[0].Active = false;
            ToMainMenu();
        }

        [Fact]
        public void StartUpPlaysTheIntroForAboutFourSecondsThenTheTitleWithItsSong()
        {
            Assert.Equal(1280, fixture.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(720, fixture.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            // Back to the start: the intro not yet played and the title up, with some other song
            // on so that the title song's start shows.
            typeof(Game1).GetField("hasPlayed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fixture.Game, false);
            typeof(Game1).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fixture.Game, 0.0);
            GameManager.State = GameState.InMenu;
            GameManager.SongIsPlayingTheme = true;
            GameManager._audio.PlaySong("Dragonia", true);
            Menus("First").Deactivate();
            Menus("Start").Enable();

            Stopwatch clock = Stopwatch.StartNew();
            FramesUntil(() => GameManager._audio.CurrentSong == "TitleScreen", 600);

            Assert.InRange(clock.Elapsed.TotalSeconds, 4, 8);
            Assert.True(GameManager._audio.IsSongActive);
        }

        [Fact]
        public void PressStartOnTheTitleOpensTheMainMenuOfFourButtons()
        {
            Menus("First").Deactivate();
            Menus("Start").Enable();
            fixture.Frames(1);

            Menus("Start").ActivateNow();
            fixture.Frames(1);

            Menu main = Menus("First");
            Assert.False(Menus("Start").Active);
            Assert.True(main.Active && main.selected);
            // The reticle goes wherever GetCurrentControlPosition says.
            Choose(main, PlayButton);
            Vector2[] order = new Vector2[4];
            for (int i = 0; i < 4; i++)
            {
                main.MoveSelection(1);
                order[i] = main.GetCurrentControlPosition();
            }
            Assert.Equal(new[] { ScoresButton, CreditsButton, ExitButton, PlayButton }, order);
        }

        [Fact]
        public void CreditsOpenOnTheNamesAndReturnGoesBackToTheMainMenu()
        {
            ToMainMenu();
            Menu main = Menus("First");
            Menu credits = Menus("Credits");
            Choose(main, CreditsButton);

            main.ActivateNow();
            // Game1 draws the names once the panel has opened and its countdown has run out.
            FramesUntil(() => GameManager.ShowCreditsText && GameManager.HighScoresCountDownShow <= 0, 120);
            Assert.True(credits.Active && GameManager.ShowCreditsText && GameManager.HighScoresCountDownShow <= 0);
            Assert.False(main.selected);

            credits.ActivateNow();
            FramesUntil(() => !credits.Active, 120);

            Assert.False(credits.Active || GameManager.ShowCreditsText);
            Assert.True(main.Active && main.selected);
        }

        [Fact]
        public void ScoresOpenOnDragoniaPageThroughTheThreeLevelsBothWaysAndReturn()
        {
            ToMainMenu();
            Menu main = Menus("First");
            Menu scores = Menus("HighScore");
            Choose(main, ScoresButton);

            main.ActivateNow();
            FramesUntil(() => GameManager.ShowHighScoresText && GameManager.HighScoresCountDownShow <= 0, 120);
            Assert.True(scores.Active && GameManager.ShowHighScoresText && GameManager.HighScoresCountDownShow <= 0);
            Assert.Equal("Dragonia", GameManager.LevelNames[GameManager.lnCount]);

            // Each page is drawn for a frame: the "Dragon Space Opera" page draws its rows in its
            // own way, here with none of that level's rows in the table. Past the intro, Draw
            // draws the pages.
            typeof(Game1).GetField("hasPlayed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fixture.Game, true);
            List<HighScores> opera = GameManager._ListOfHighScores.FindAll(s => s.LevelName == "Dragon Space Opera");
            GameManager._ListOfHighScores.RemoveAll(s => s.LevelName == "Dragon Space Opera");
            string[] pages = new string[4];
            Choose(scores, new Vector2(-650, -500));
            for (int i = 0; i < 3; i++)
            {
                scores.ActivateNow();
                fixture.Frames(1);
                pages[i] = GameManager.LevelNames[GameManager.lnCount];
            }
            Choose(scores, new Vector2(-400, -500));
            scores.ActivateNow();
            fixture.Frames(1);
            pages[3] = GameManager.LevelNames[GameManager.lnCount];
            Assert.Equal(new[] { "Dragon Space Opera", "Mothership", "Dragonia", "Mothership" }, pages);
            GameManager._ListOfHighScores.AddRange(opera);

            Choose(scores, new Vector2(-500, -500));
            scores.ActivateNow();
            FramesUntil(() => !scores.Active, 120);

            Assert.False(scores.Active || GameManager.ShowHighScoresText);
            Assert.True(main.Active && main.selected);
        }

        [Fact]
        public void ExitAsksTheGameToExit()
        {
            ToMainMenu();
            Choose(Menus("First"), ExitButton);
            // Game.Exit only marks the game to close at its next frame; the mark is taken back
            // here before any frame runs, so the shared game carries on.
            FieldInfo shouldExit = typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance);

            Menus("First").ActivateNow();
            bool exiting = (bool)shouldExit.GetValue(fixture.Game);
            shouldExit.SetValue(fixture.Game, false);

            Assert.True(exiting);
        }

        [Fact]
        public void PlayOpensCharacterSelectAndStartBeginsLevelOneOnceTheJoinedPlayerHasConfirmed()
        {
            ToMainMenu();
            Menu select = Menus("Select");
            Choose(Menus("First"), PlayButton);

            Menus("First").ActivateNow();
            FramesUntil(() => select.Position == Vector2.Zero, 60);
            Assert.True(select.Active && select.Position == Vector2.Zero);

            // A player who joined and left again leaves Start Game as it was: disabled.
            AvatarSelect.ActiveAvatars = 0;
            AvatarSelect.SelectionsComplete = 0;
            GameManager.SelectionMade();
            select.ActivateNow();
            Assert.Equal(GameState.InMenu, GameManager.State);

            // Player one joins with A and picks a dragon: what the slot does.
            GameManager.Players[0].Active = true;
            GameManager.Players[0].SelectedDragon = "Dragon1";
            AvatarSelect.ActiveAvatars = 1;
            select.ActivateNow();
            Assert.Equal(GameState.InMenu, GameManager.State);
            // The slot shows the picked dragon's icon.
            Assert.True(GameManager._Sprites["CharacterIcons"].Sets.ContainsKey("Dragon1"));

            // Player one confirms with A, then Start.
            AvatarSelect.SelectionsComplete = 1;
            GameManager.SelectionMade();
            select.ActivateNow();

            Assert.Equal(GameState.InPlay, GameManager.State);
            Assert.False(select.Active);
            Assert.Equal("Dragonia", LevelManager.Levels[LevelManager.currentLevel].LevelID);
            Assert.Equal("Dragon1", GameManager.Players[0].Avatar.AnimationFlyWeight.SpriteName);
            LeavePlay();
        }

        [Fact]
        public void StartOrPShowsThePauseScreenAndAgainResumes()
        {
            StartLevelOne();
            // The Start press that began play does not also pause it.
            GameManager.PauseToggle();
            Assert.False(GameManager.Paused);
            FramesUntil(() => GameManager.PausedTimer <= 0, 120);

            GameManager.PauseToggle();
            TimeSpan levelTime = LevelManager.levelTime;
            fixture.Frames(5);
            Assert.True(GameManager.Paused && Menus("PauseMenu").Active);
            Assert.Equal(levelTime, LevelManager.levelTime);

            FramesUntil(() => GameManager.PausedTimer <= 0, 120);
            GameManager.PauseToggle();
            fixture.Frames(5);
            Assert.False(GameManager.Paused || Menus("PauseMenu").Active);
            Assert.NotEqual(levelTime, LevelManager.levelTime);

            // Start (Enter on the keyboard player one's pad is read from) held for a second and a
            // half pauses once.
            FramesUntil(() => GameManager.PausedTimer <= 0, 120);
            List<Keys> keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            keys.Add(Keys.Enter);
            try
            {
                fixture.Frames(90);
            }
            finally
            {
                keys.Remove(Keys.Enter);
            }
            Assert.True(GameManager.Paused && Menus("PauseMenu").Active);
            FramesUntil(() => GameManager.PausedTimer <= 0, 120);
            GameManager.PauseToggle();
            LeavePlay();
        }

        [Fact]
        public void LosingTheLastLifeFadesToContinueWhichRestartsLevelOneOrEndsToTheMainMenu()
        {
            StartLevelOne();
            Player player = GameManager.Players[0];
            Menu continueMenu = Menus("Continue");
            // Player two is not in this game: having no lives left does not end it.
            GameManager.Players[1].lives = 0;
            fixture.Frames(1);
            Assert.False(LevelManager.InitiateBlankOut);
            GameManager.Players[1].lives = 1;
            // The last life is lost to a shot the dragon still touches on the next frame, just as
            // its grace period from the hit before has run out.
            player.lives = 1;
            player.IsInvincible = false;
            player.WasHit = false;
            player.GracePeriod = 0;
            player.Respawn();
            fixture.Frames(1);
            player.Respawn();

            Assert.Equal(0, player.lives);
            Assert.True(LevelManager.InitiateBlankOut);
            FramesUntil(() => continueMenu.Active, 400);
            Assert.True(continueMenu.Active);
            Assert.Equal(GameState.InMenu, GameManager.State);

            Choose(continueMenu, new Vector2(-580, 370));
            continueMenu.ActivateNow();
            Assert.Equal(GameState.InPlay, GameManager.State);
            Assert.Equal("Dragonia", LevelManager.Levels[LevelManager.currentLevel].LevelID);
            Assert.Equal(9, player.lives);

            // The Continue screen takes the enemies' shots away with the enemies.
            EntityManager.AddEnemyProjectileEntity(new Projectile_EnemyHarpoon(Vector2.Zero, 0));
            GameManager.ActivateContinueMenu();
            Assert.Empty(EntityManager.EnemyProjectiles);
            Choose(continueMenu, new Vector2(-580, 390));
            continueMenu.ActivateNow();
            Assert.False(continueMenu.Active);
            Assert.True(Menus("First").Active);
            Assert.Equal(GameState.InMenu, GameManager.State);
            player.Active = false;
        }
    }
}
