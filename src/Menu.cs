using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DvS
{
    /// <summary>
    /// A screen or panel of controls, kept by name in GameManager._Menus. Only an active menu is
    /// updated and drawn; only an active menu that is selected takes input. Input: Up/Down (Left/
    /// Right in a scrolling menu) on the keyboard, the left stick or the d-pad of any pad move the
    /// selection over the selectable, enabled controls, wrapping round; Enter, A or Start activates
    /// the selected control; Left/Right on a control with left/right actions run them instead. The
    /// pads are read through the game's Controllers, which it polls in menus and in play but not in
    /// the editor, so there the menu reads only the keyboard.
    /// </summary>
    public class Menu : MenuControl
    {
        /// <summary>
        /// A control's fade: its Alpha goes up to MaxAlpha while FadeIn is set and down to 0 while
        /// FadeOut is set, Speed a frame. With both set it goes back and forth (Rising says which
        /// way it is going); with one set it stops at the end and that flag is cleared.
        /// </summary>
        private class Fade
        {
            public float MaxAlpha;
            public float Speed;
            public bool Rising;
            public bool FadeIn;
            public bool FadeOut;
            public MenuDelegate OnFadedIn;
            public MenuDelegate OnFadedOut;
        }

        public bool Active { get; private set; }

        private string backgroundName;
        private Color backColor;

        /// <summary>
        /// The full size of the menu, and the size it has now (smaller only while it expands or
        /// collapses).
        /// </summary>
        private Vector2 dimensions;
        private Vector2 size;

        private List<MenuControl> controls = new List<MenuControl>();
        private Dictionary<string, MenuControl> controlsByName = new Dictionary<string, MenuControl>();
        private HashSet<MenuControl> disabled = new HashSet<MenuControl>();
        private Dictionary<MenuControl, Fade> fades = new Dictionary<MenuControl, Fade>();

        /// <summary>
        /// The index in controls of the control the selection is on, or -1.
        /// </summary>
        private int current = -1;

        /// <summary>
        /// Whether the menu was active and selected at the end of its last Update. A menu that has
        /// just been enabled or selected takes no input until its next frame, so the press that
        /// opened it (seen by every menu that frame) does not also act on it.
        /// </summary>
        private bool focusedLastFrame;

        private bool scrolling;

        private bool zips;
        private Vector2 zipBegin;
        private Vector2 zipEnd;
        private float zipSteps;

        private bool expands;
        private Vector2 collapsedSize;
        private Vector2 expandSpeed;
        private bool expandFromCentre;
        private MenuDelegate onExpanded;
        private MenuDelegate onCollapsed;

        /// <summary>
        /// backgroundSprite is a key in GameManager._Sprites, drawn at its own size with its
        /// top-left corner at position; with "" the menu is instead filled with backColor over
        /// dimensions. The menu starts inactive.
        /// </summary>
        public Menu(string backgroundSprite, Color backColor, Vector2 position, Vector2 dimensions)
        {
            backgroundName = backgroundSprite;
            this.backColor = backColor;
            Position = position;
            this.dimensions = dimensions;
            size = dimensions;
        }

        #region Activation
        /// <summary>
        /// Shows the menu and gives it the input. A zipping menu starts again from its begin
        /// position and an expanding menu from its collapsed size.
        /// </summary>
        public void Enable()
        {
            Active = true;
            selected = true;
            if (zips)
                Position = zipBegin;
            if (expands)
                size = collapsedSize;
        }

        public void Deactivate()
        {
            Active = false;
            selected = false;
        }

        public void ToggleActivation()
        {
            if (Active)
                Deactivate();
            else
                Enable();
        }

        /// <summary>
        /// A scrolling menu lays its controls out in a row: Left/Right move its selection, not
        /// Up/Down.
        /// </summary>
        public void SetMenuScrolling(bool scrolling)
        {
            this.scrolling = scrolling;
        }
        #endregion

        #region Controls
        private void AddControl(string name, MenuControl control)
        {
            control.Owner = this;
            controls.Add(control);
            controlsByName.Add(name, control);
            // The first selectable control starts selected. Only the flag is set: its Selected
            // action runs from its own Update, once the menu's other controls exist.
            if (current == -1 && control.selectable)
            {
                current = controls.Count - 1;
                control.selected = true;
            }
        }

        /// <summary>
        /// The button is known by its text.
        /// </summary>
        public void AddButton(string text, Vector2 position, string themeName)
        {
            AddControl(text, new APButton(text, position, themeName));
        }

        public void AddButton(string text, Vector2 position, string themeName, MenuDelegate activate)
        {
            AddControl(text, new APButton(text, position, themeName, activate));
        }

        public void AddButton(string text, Vector2 position, string themeName, MenuDelegate activate, MenuDelegate select, MenuDelegate unSelect, bool swap)
        {
            AddControl(text, new APButton(text, position, themeName, activate, select, unSelect, swap));
        }

        public void AddText(string name, string text, Vector2 position, string themeName)
        {
            AddControl(name, new APText(text, position, themeName));
        }

        public void AddImage(string name, string spriteName, Vector2 position)
        {
            AddControl(name, new MenuImage(spriteName, position, this));
        }

        public void AddReticle(string name, Vector2 position, string spriteName)
        {
            AddControl(name, new SelectionReticle(position, spriteName, this));
        }

        public void AddTextInput(string name, Vector2 position, string themeName, MenuDelegate activate)
        {
            AddControl(name, new TextInput(position, themeName, activate));
        }

        public void AddAvatarSelector(string name, Vector2 position)
        {
            AddControl(name, new AvatarSelect(position));
        }

        public void AddLeftActiveFunctionalityToControl(string name, MenuDelegate del)
        {
            controlsByName[name].LeftActivate = del;
        }

        public void AddRightActiveFunctionalityToControl(string name, MenuDelegate del)
        {
            controlsByName[name].RightActivate = del;
        }

        /// <summary>
        /// A disabled control cannot be moved onto or activated.
        /// </summary>
        public void SetControlDisable(string name, bool disable)
        {
            if (disable)
                disabled.Add(controlsByName[name]);
            else
                disabled.Remove(controlsByName[name]);
        }

        public void UpdateControlText(string name, string text)
        {
            controlsByName[name].Text = text;
        }

        public string GetControlText(string name)
        {
            return controlsByName[name].Text;
        }

        /// <summary>
        /// Moves a control (any control, not only images) to a position relative to the menu.
        /// </summary>
        public void MoveImage(string name, Vector2 position)
        {
            controlsByName[name].Position = position;
        }
        #endregion

        #region Selection
        private bool CanSelect(MenuControl control)
        {
            return control.selectable && !disabled.Contains(control);
        }

        /// <summary>
        /// The control the selection is on, or null if there is none or it cannot be selected now.
        /// </summary>
        private MenuControl Current
        {
            get
            {
                if (current == -1 || !CanSelect(controls[current]))
                    return null;
                return controls[current];
            }
        }

        /// <summary>
        /// Moves the selection step places (1 forward, -1 back, in the order the controls were
        /// added) to the next control that is selectable and not disabled, wrapping round. What is
        /// passed over is skipped; with nothing to move to the selection stays.
        /// </summary>
        public void MoveSelection(int step)
        {
            int index = current;
            for (int i = 0; i < controls.Count; i++)
            {
                index = (index + step + controls.Count) % controls.Count;
                if (CanSelect(controls[index]))
                {
                    if (index != current)
                    {
                        if (current != -1)
                            controls[current].unSelect();
                        current = index;
                        controls[current].SelectNow();
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Activates the selected control, if it can be selected.
        /// </summary>
        public override void ActivateNow()
        {
            MenuControl control = Current;
            if (control != null)
                control.ActivateNow();
        }

        /// <summary>
        /// The screen position of the selected control (the menu's position plus the control's),
        /// or the menu's position if nothing is selected.
        /// </summary>
        public override Vector2 GetCurrentControlPosition()
        {
            if (current == -1)
                return Position;
            return Position + controls[current].Position;
        }
        #endregion

        #region Effects
        /// <summary>
        /// alpha is the control's opacity now. The fade goes up to maxAlpha while fadeIn is set and
        /// down to 0 while fadeOut is set, fadeSpeed a frame; with both set the control blinks,
        /// first upwards if rising. A one-way fade stops at its end, clears its flag and runs
        /// onFadedIn or onFadedOut once.
        /// </summary>
        public void SetControlFadeProperties(string name, float maxAlpha, float fadeSpeed, float alpha, bool rising, bool fadeIn, bool fadeOut)
        {
            SetControlFadeProperties(name, maxAlpha, fadeSpeed, alpha, rising, fadeIn, fadeOut, null, null);
        }

        public void SetControlFadeProperties(string name, float maxAlpha, float fadeSpeed, float alpha, bool rising, bool fadeIn, bool fadeOut, MenuDelegate onFadedIn, MenuDelegate onFadedOut)
        {
            MenuControl control = controlsByName[name];
            control.Alpha = alpha;
            Fade fade = new Fade();
            fade.MaxAlpha = maxAlpha;
            fade.Speed = fadeSpeed;
            fade.Rising = rising;
            fade.FadeIn = fadeIn;
            fade.FadeOut = fadeOut;
            fade.OnFadedIn = onFadedIn;
            fade.OnFadedOut = onFadedOut;
            fades[control] = fade;
        }

        /// <summary>
        /// Starts (true) or stops (false) the control's fade in; SetControlFadeProperties must have
        /// been called for it.
        /// </summary>
        public void SetControlFadeIn(string name, bool fadeIn)
        {
            fades[controlsByName[name]].FadeIn = fadeIn;
        }

        public void SetControlFadeOut(string name, bool fadeOut)
        {
            fades[controlsByName[name]].FadeOut = fadeOut;
        }

        /// <summary>
        /// The menu slides from begin to end each time it is enabled, covering the distance in
        /// steps frames.
        /// </summary>
        public void ZipEffects(Vector2 begin, Vector2 end, float steps)
        {
            zips = true;
            zipBegin = begin;
            zipEnd = end;
            zipSteps = steps;
            Position = begin;
        }

        /// <summary>
        /// The menu opens like a panel: enabled, it grows from collapsedSize to its full size by
        /// speed a frame on each axis and then runs onExpanded; once it is no longer selected it
        /// shrinks back the same way and then runs onCollapsed (which deactivates it in the game).
        /// With fromCentre it grows from its middle, otherwise from its top-left corner.
        /// </summary>
        public void ExpandEffects(Vector2 collapsedSize, Vector2 speed, bool fromCentre, MenuDelegate onExpanded, MenuDelegate onCollapsed)
        {
            expands = true;
            this.collapsedSize = collapsedSize;
            expandSpeed = speed;
            expandFromCentre = fromCentre;
            this.onExpanded = onExpanded;
            this.onCollapsed = onCollapsed;
            size = collapsedSize;
        }

        private void UpdateZip()
        {
            if (!zips || Position == zipEnd)
                return;
            Vector2 step = (zipEnd - zipBegin) / zipSteps;
            if ((zipEnd - Position).Length() <= step.Length())
                Position = zipEnd;
            else
                Position += step;
        }

        private void UpdateFades()
        {
            // The list is walked rather than the dictionary, so a finished fade's action may set
            // fades again.
            foreach (MenuControl control in controls)
            {
                Fade fade;
                if (!fades.TryGetValue(control, out fade) || (!fade.FadeIn && !fade.FadeOut))
                    continue;

                if (fade.FadeIn && (fade.Rising || !fade.FadeOut))
                {
                    control.Alpha = Math.Min(control.Alpha + fade.Speed, fade.MaxAlpha);
                    if (control.Alpha >= fade.MaxAlpha)
                    {
                        fade.Rising = false;
                        if (!fade.FadeOut)
                            fade.FadeIn = false;
                        if (fade.OnFadedIn != null)
                            fade.OnFadedIn();
                    }
                }
                else
                {
                    control.Alpha = Math.Max(control.Alpha - fade.Speed, 0f);
                    if (control.Alpha <= 0f)
                    {
                        fade.Rising = true;
                        if (!fade.FadeIn)
                            fade.FadeOut = false;
                        if (fade.OnFadedOut != null)
                            fade.OnFadedOut();
                    }
                }
            }
        }

        private void UpdateExpand()
        {
            if (!expands)
                return;
            if (selected)
            {
                if (size != dimensions)
                {
                    size = Vector2.Min(size + expandSpeed, dimensions);
                    if (size == dimensions && onExpanded != null)
                        onExpanded();
                }
            }
            else if (size != collapsedSize)
            {
                size = Vector2.Max(size - expandSpeed, collapsedSize);
                if (size == collapsedSize && onCollapsed != null)
                    onCollapsed();
            }
        }
        #endregion

        #region Input
        /// <summary>
        /// A fresh press this frame of the key, or of the left stick that way or the d-pad button
        /// on any connected pad. Keyboard and pads are each polled once a frame before the menus
        /// update, so every menu sees the same presses, and a press that both report (the
        /// keyboard can stand in for pad one) still counts once.
        /// </summary>
        private static bool Pressed(Keys key, ThumbStickDirection direction, Buttons dPad)
        {
            if (_Keyboard.KeyPress(key))
                return true;
            if (GameManager.State == GameState.InEditor)
                return false;
            return Controller.GenericJoystickAxisPressed(ThumbStick.Left, direction) != -1
                || Controller.GenericButtonPress(dPad) != -1;
        }

        private static bool ActivatePressed()
        {
            if (_Keyboard.KeyPress(Keys.Enter))
                return true;
            if (GameManager.State == GameState.InEditor)
                return false;
            return Controller.GenericButtonPress(Buttons.A) != -1
                || Controller.GenericButtonPress(Buttons.Start) != -1;
        }

        private void DoInput(MenuControl before)
        {
            bool up = Pressed(Keys.Up, ThumbStickDirection.Up, Buttons.DPadUp);
            bool down = Pressed(Keys.Down, ThumbStickDirection.Down, Buttons.DPadDown);
            bool left = Pressed(Keys.Left, ThumbStickDirection.Left, Buttons.DPadLeft);
            bool right = Pressed(Keys.Right, ThumbStickDirection.Right, Buttons.DPadRight);

            MenuControl control = Current;
            if (left)
            {
                if (control != null && control.LeftActivate != null)
                    control.LeftActivate();
                else if (scrolling)
                    MoveSelection(-1);
            }
            if (right)
            {
                if (control != null && control.RightActivate != null)
                    control.RightActivate();
                else if (scrolling)
                    MoveSelection(1);
            }
            if (!scrolling)
            {
                if (up)
                    MoveSelection(-1);
                if (down)
                    MoveSelection(1);
            }

            control = Current;
            if (control != null)
                control.doInput();

            if (ActivatePressed() && control == before)
                ActivateNow();
        }
        #endregion

        /// <summary>
        /// For an active menu: moves its zip, fades and expand on a frame, updates its controls,
        /// then takes input if it is selected (and already was last frame).
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (Active)
            {
                UpdateZip();
                UpdateFades();
                UpdateExpand();

                // A press activates only what was selectable before the controls took it, so a
                // player confirming in a character slot does not also start the game, and one
                // joining (which disables Start Game again) does not start it either.
                bool takesInput = selected && focusedLastFrame;
                MenuControl before = Current;
                foreach (MenuControl control in controls)
                    control.Update(gameTime);

                if (Active && takesInput)
                    DoInput(before);
            }
            focusedLastFrame = Active && selected;
        }

        /// <summary>
        /// Draws an active menu inside the open GameManager._SpriteBatch: its background, then its
        /// controls in the order they were added, each at the menu's position plus its own.
        /// </summary>
        public void Draw(GameTime gameTime)
        {
            if (!Active)
                return;

            Vector2 corner = Position;
            if (expandFromCentre)
                corner += (dimensions - size) / 2;

            if (backgroundName == "")
            {
                GameManager.DrawRectangle(gameTime, corner, size, backColor);
            }
            else
            {
                // Drawn at the sprite's own size, shrunk with the menu while it expands or
                // collapses.
                GameManager._Sprites[backgroundName].DrawStretched(gameTime, corner, SpriteEffects.None, 1f, Color.White, 0, 1f, size / dimensions, false);
            }

            foreach (MenuControl control in controls)
                control.Draw(gameTime, Position);
        }
    }
}
