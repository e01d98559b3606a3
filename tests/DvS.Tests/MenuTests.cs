/*
 * Tests menu selection, activation, fades, expands and a timer by building each menu fresh. The
 * buttons and callbacks get delegates that append a name to ran, and each test asserts on that
 * list's contents and order after ActivateNow, MoveSelection or some number of Update frames.
 * xUnit makes a new class instance for every test, so ran starts empty each time.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace DvS.Tests
{
    /// <summary>
    /// Menus made here, outside GameManager._Menus, and stepped by calling their own Update. They
    /// use the game's "Main" theme and its "Blank" button sprite, so the game is started first; no
    /// key is held under Xvfb, so Update takes no input.
    /// </summary>
    [Collection("Game")]
    public class MenuTests
    {
        private readonly GameFixture fixture;
        private readonly List<string> ran = new List<string>();

        public MenuTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Each step reports 1/60 s elapsed with a zero total, so frame counts below stand for
        /// time: six frames are 0.1 s.
        /// </summary>
        private static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));

        private void Frames(Menu menu, int count)
        {
            for (int i = 0; i < count; i++)
                menu.Update(Frame);
        }

        /// <summary>
        /// A menu of buttons, each recording its own name in ran when activated.
        /// </summary>
        private Menu MenuOfButtons(params string[] names)
        {
            Menu menu = new Menu("", Color.White, Vector2.Zero, new Vector2(400, 300));
            foreach (string name in names)
            {
                // The copy gives each delegate its own button's name to record.
                string button = name;
                menu.AddButton(button, Vector2.Zero, "Main", () => ran.Add(button));
            }
            menu.Enable();
            return menu;
        }

        [Fact]
        public void ActivatingRunsTheSelectedButtonsDelegate()
        {
            Menu menu = MenuOfButtons("Play", "Exit");

            // No move has been made, so the first button added is the one activated.
            menu.ActivateNow();

            Assert.Equal(new[] { "Play" }, ran);
        }

        [Fact]
        public void MovingTheSelectionSkipsTextAndDisabledButtons()
        {
            Menu menu = new Menu("", Color.White, Vector2.Zero, new Vector2(400, 300));
            menu.AddButton("Play", Vector2.Zero, "Main", () => ran.Add("Play"));
            menu.AddText("Title", "Title", Vector2.Zero, "Main");
            menu.AddButton("Scores", Vector2.Zero, "Main", () => ran.Add("Scores"));
            menu.AddButton("Exit", Vector2.Zero, "Main", () => ran.Add("Exit"));
            menu.SetControlDisable("Scores", true);
            menu.Enable();

            // One step forward from Play passes over the text control and the disabled Scores
            // button, landing on Exit.
            menu.MoveSelection(1);
            menu.ActivateNow();

            Assert.Equal(new[] { "Exit" }, ran);
        }

        [Fact]
        public void MovingBackFromTheFirstControlWrapsToTheLast()
        {
            Menu menu = MenuOfButtons("Play", "Scores", "Exit");

            // Stepping back from the first control wraps round to Exit, the third of three.
            menu.MoveSelection(-1);
            menu.ActivateNow();

            Assert.Equal(new[] { "Exit" }, ran);
        }

        [Fact]
        public void ADisabledButtonIsNotActivated()
        {
            Menu menu = MenuOfButtons("Start Game");
            menu.SetControlDisable("Start Game", true);

            // The call made while the button is disabled is ignored; once re-enabled, the second
            // call runs it, so ran holds exactly one entry.
            menu.ActivateNow();
            menu.SetControlDisable("Start Game", false);
            menu.ActivateNow();

            Assert.Equal(new[] { "Start Game" }, ran);
        }

        [Fact]
        public void AFadeRunsItsCallbackOnceWhenItReachesItsEnd()
        {
            Menu menu = MenuOfButtons();
            menu.AddText("Logo", "Logo", Vector2.Zero, "Main");
            menu.SetControlFadeProperties("Logo", 1, .25f, 0, false, false, false, () => ran.Add("in"), () => ran.Add("out"));

            menu.SetControlFadeIn("Logo", true);
            // Three frames (0.05 s) do not finish the fade in, but six (0.1 s) do, and the in
            // callback runs just once.
            Frames(menu, 3);
            Assert.Empty(ran);
            Frames(menu, 3);
            Assert.Equal(new[] { "in" }, ran);

            menu.SetControlFadeOut("Logo", true);
            // Six more frames finish the fade out and add only the out callback; the in callback
            // does not run again.
            Frames(menu, 6);
            Assert.Equal(new[] { "in", "out" }, ran);
        }

        [Fact]
        public void AnExpandRunsItsCallbackWhenOpenAndAnotherWhenClosedAfterLosingSelection()
        {
            Menu menu = new Menu("", Color.White, Vector2.Zero, new Vector2(100, 40));
            menu.ExpandEffects(new Vector2(10, 10), new Vector2(30, 10), true, () => ran.Add("expanded"), () => ran.Add("collapsed"));
            menu.Enable();

            // Two frames leave the expand unfinished and five finish it, so the callback fires
            // somewhere in frames three to five.
            Frames(menu, 2);
            Assert.Empty(ran);
            Frames(menu, 3);
            Assert.Equal(new[] { "expanded" }, ran);

            // Clearing selected starts the collapse, which takes the same span of frames before
            // its callback runs.
            menu.selected = false;
            Frames(menu, 2);
            Assert.Equal(new[] { "expanded" }, ran);
            Frames(menu, 3);
            Assert.Equal(new[] { "expanded", "collapsed" }, ran);
        }

        [Fact]
        public void ATimerCountsOnlyOncePlayedAndStopsItselfAfterFiringOnce()
        {
            MenuTimer timer = new MenuTimer(100, true, () => ran.Add("tick"));
            for (int i = 0; i < 10; i++)
                timer.Update(Frame);
            // Unplayed, ten frames add nothing.
            Assert.Empty(ran);

            timer.Play();
            // Once played, twenty frames (about 0.33 s) give exactly one tick, so the timer does
            // not fire again within that span.
            for (int i = 0; i < 20; i++)
                timer.Update(Frame);
            Assert.Equal(new[] { "tick" }, ran);
        }
    }
}
