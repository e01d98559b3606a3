using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// Base of everything a Menu holds, and of Menu itself. The owning menu moves the selection
    /// (SelectNow / unSelect), activates the selected control (ActivateNow), lets it read keys
    /// (doInput), drives its Alpha when it fades, and draws it at Position plus the menu's own
    /// position.
    /// </summary>
    public class MenuControl
    {
        /// <summary>
        /// Where the control sits, relative to the menu that holds it.
        /// </summary>
        public Vector2 Position;

        public string Text;

        /// <summary>
        /// A key in GameManager._Themes, for controls that draw text.
        /// </summary>
        public string ThemeName;

        /// <summary>
        /// The menu that holds the control.
        /// </summary>
        public MenuControl Owner;

        /// <summary>
        /// Opacity from 0 to 1, driven by the owning menu's fades.
        /// </summary>
        public float Alpha = 1f;

        /// <summary>
        /// Only selectable controls can be moved onto and activated.
        /// </summary>
        public bool selectable;

        /// <summary>
        /// On a control: it is the one the menu's selection is on. On a Menu: the menu has the
        /// input; an active menu that is not selected is still drawn but takes no input, and an
        /// expanding menu collapses.
        /// </summary>
        public bool selected;

        public bool pressed;

        public MenuDelegate Activate;
        public MenuDelegate Selected;
        public MenuDelegate unSelected;

        /// <summary>
        /// Run instead of moving the selection when Left or Right is pressed on this control.
        /// </summary>
        public MenuDelegate LeftActivate;
        public MenuDelegate RightActivate;

        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(GameTime gameTime, Vector2 ContainerPos)
        {
        }

        public virtual void SelectNow()
        {
            selected = true;
            if (Selected != null)
                Selected();
        }

        public virtual void unSelect()
        {
            selected = false;
            if (unSelected != null)
                unSelected();
        }

        public virtual void ActivateNow()
        {
            if (Activate != null)
                Activate();
        }

        /// <summary>
        /// Reads typed keys while the control is selected; nothing for most controls.
        /// </summary>
        public virtual void doInput()
        {
        }

        /// <summary>
        /// The screen position a selection reticle should go to.
        /// </summary>
        public virtual Vector2 GetCurrentControlPosition()
        {
            return Position;
        }
    }
}
