/*
 * Runs one player slot on a character-select screen. Some lists and counters are static and shared
 * by every slot. An unassigned slot waits until any controller presses A for a player who is not
 * yet active, then binds that player, marks them active and gives them a starting dragon. Once a
 * player is bound, the left stick cycles through the dragons with wraparound. A confirms, B before
 * confirming releases the slot, and B after confirming withdraws the confirmation. Each of these
 * changes updates ActiveAvatars or SelectionsComplete and then calls GameManager.SelectionMade.
 * Init must run before any slot updates or draws, because it builds the shared dragon list and
 * selector frame.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace DvS
{
    public class AvatarSelect : MenuControl 
    {
        /// <summary>
        /// Set by AssignPlayer and not cleared when the slot is released; Update looks the player
        /// up through it on every call.
        /// </summary>
        PlayerIndex Index;
        /// <summary>
        /// True from the moment a player binds to the slot until they press B to leave; Draw uses
        /// it to choose between the icon with the gamer name and the join prompt.
        /// </summary>
        bool Active = false;
        /// <summary>
        /// Set when the bound player confirms with A; while it is true the stick no longer changes
        /// the dragon and only B is read.
        /// </summary>
        bool SelectionMade = false;
        static List<string> Avatars;
        /// <summary>
        /// Index into Avatars, kept between 0 and Avatars.Count - 1 by the wraparound in Update.
        /// </summary>
        int selectedAvatar;

        static AnimationFlyWeight Selector;
        AnimationFlyWeight Icon;
        AnimationFlyWeight PlayerText;
        AnimationFlyWeight SelectorMedallion;
        static bool windowsflip = false;
        /// <summary>
        /// Shared by all slots: it goes up when a player binds and down when one leaves before
        /// confirming.
        /// </summary>
        public static int ActiveAvatars = 0;
        /// <summary>
        /// Shared count of confirmed slots; A raises it and B after confirming lowers it.
        /// </summary>
        public static int SelectionsComplete = 0;
        /// <summary>Every slot made, so a player's slot can be looked up.</summary>
        public static List<AvatarSelect> Slots = new List<AvatarSelect>();

        /// <summary>
        /// Adds the four dragon names in order, so index 0 is "Dragon1" and index 3 is "Dragon4";
        /// calling it again replaces both the list and the selector.
        /// </summary>
        public static void Init()
        {
            Avatars = new List<string>();
            Avatars.Add("Dragon1");
            Avatars.Add("Dragon2");
            Avatars.Add("Dragon3");
            Avatars.Add("Dragon4");
            Selector = new AnimationFlyWeight("CharacterSelecter");
        }

        /// <summary>
        /// Stays -1 while no player is bound; Update takes the waiting branch exactly when it is
        /// -1, and B before confirming sets it back to -1.
        /// </summary>
        public int assignedPlayerNumber = -1;

        string GamerName = "";//assigned when a player is assigned

        /// <summary>
        /// Each slot gets its own icon, text area and medallion animations, while the selector
        /// frame is the shared one built by Init.
        /// </summary>
        public AvatarSelect(Vector2 position)
        {
            this.Position = position;
            Icon = new AnimationFlyWeight("CharacterIcons");
            PlayerText = new AnimationFlyWeight("PlayerTextArea");
            SelectorMedallion = new AnimationFlyWeight("SelecterMedallion");
            PlayerText.gotoAnim("Blue", false);
            Slots.Add(this);
        }

        /// <summary>
        /// Maps 0 to 3 onto PlayerIndex One to Four, shows the matching dragon icon and copies that
        /// player's gamer name; any other value leaves the slot unchanged.
        /// </summary>
        public void AssignPlayer(int playerIndex)
        {
            switch (playerIndex)
            {
                case 0:
                    assignedPlayerNumber = playerIndex;
                    Index = PlayerIndex.One;
                    Icon.gotoAnim("Dragon1", false);
                    GamerName = GameManager.Players[0].controller.GamerName();
                    break;
                case 1:
                    assignedPlayerNumber = playerIndex;
                    Index = PlayerIndex.Two;
                    Icon.gotoAnim("Dragon2", false);
                    GamerName = GameManager.Players[1].controller.GamerName();
                    break;
                case 2:
                    assignedPlayerNumber = playerIndex;
                    Index = PlayerIndex.Three;
                    Icon.gotoAnim("Dragon3", false);
                    GamerName = GameManager.Players[2].controller.GamerName();
                    break;
                case 3:
                    assignedPlayerNumber = playerIndex;
                    Index = PlayerIndex.Four;
                    Icon.gotoAnim("Dragon4", false);
                    GamerName = GameManager.Players[3].controller.GamerName();
                    break;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // While the slot is unassigned, this can be the player from an earlier binding,
            // because Index keeps its last value; the waiting branch fetches the player again
            // after assigning.
            Player player = GameManager.GetPlayerByIndex(Index);

            if (assignedPlayerNumber == -1)
            {
                // Gets the index of a controller that pressed A, or -1 if none did; a player who
                // is already active is skipped, so one player cannot hold two slots.
                int playerIndex = Controller.GenericButtonPress(Buttons.A);
                if ((playerIndex != -1)
                  && GameManager.Players[playerIndex].Active == false
                  )
                {
                    AssignPlayer(playerIndex);//should find the index of the first player whos button was pressed
                    
                    // Fetched again because AssignPlayer has just changed Index.
                    player = GameManager.GetPlayerByIndex(Index);
                    player.Active = true;
                    // The starting dragon follows the player's ID, so the ID must be 0 to 3 to
                    // index the four names; for example, ID 2 starts on "Dragon3".
                    selectedAvatar = player.ID;
                    player.SelectedDragon = Avatars[selectedAvatar];
                    ActiveAvatars++;
                    GameManager.SelectionMade();
                    Active = true;

                }
            }
            else//this is assigned
            {
                if (player != null && assignedPlayerNumber != -1)
                {
                    if (SelectionMade == false)
                    {
                        if (player.controller.JoystickAxisPressed(ThumbStick.Left, ThumbStickDirection.Left))
                        {
                            selectedAvatar--;

                            // Moving left from index 0 wraps to Avatars.Count - 1, which is 3 with
                            // the four dragons from Init.
                            if (selectedAvatar < 0)
                            {
                                //loop back;
                                selectedAvatar = AvatarSelect.Avatars.Count - 1;
                            }

                            player.SelectedDragon = AvatarSelect.Avatars[selectedAvatar];
                            Icon.gotoAnim(AvatarSelect.Avatars[selectedAvatar], false);
                        }
                        else if (player.controller.JoystickAxisPressed(ThumbStick.Left, ThumbStickDirection.Right))
                        {
                            selectedAvatar++;
                            // Moving right past the last index wraps back to 0, so from index 3
                            // the next choice is "Dragon1".
                            if (selectedAvatar >= AvatarSelect.Avatars.Count)
                            {
                                //loop back;
                                selectedAvatar = 0;
                            }
                            player.SelectedDragon = AvatarSelect.Avatars[selectedAvatar];
                            Icon.gotoAnim(AvatarSelect.Avatars[selectedAvatar], false);
                        }

                        // A confirms; B in the same frame is not also taken as a cancel.
                        if (player.controller.ButtonPress(Buttons.A))
                        {
                            SelectionsComplete++;
                            SelectionMade = true;
                            GameManager.SelectionMade();
                        }
                        else if (player.controller.ButtonPress(Buttons.B))
                        {
                            // Leaving undoes the binding: the player is made inactive, the counter
                            // drops and the slot goes back to waiting for an A press.
                            Active = false;
                            ActiveAvatars--;
                            GameManager.SelectionMade();
                            player.Active = false;
                            assignedPlayerNumber = -1;
                        }
                    }
                    else
                    {
                        // After confirming, only B is read; it reopens the choice without
                        // releasing the slot.
                        if (player.controller.ButtonPress(Buttons.B))
                        {
                            SelectionMade = false;
                            SelectionsComplete--;
                            GameManager.SelectionMade();
                        }
                    }
                }
            }
        }

        public override void Draw(GameTime gameTime, Vector2 ContainerPosition)
        {
            base.Draw(gameTime, ContainerPosition);
            // Every offset is relative to the slot's Position plus the container's position; the
            // medallion is drawn in every state.
            SelectorMedallion.Draw(gameTime, Position + ContainerPosition + new Vector2(58, 215), SpriteEffects.None, 1.0f, Color.White, 1.0f);

            if (Active)
            {
                //no highlight when selection made
                if (SelectionMade == false)
                {
                    Icon.Draw(gameTime, Position + ContainerPosition + new Vector2(63, 218), SpriteEffects.None, 1.0f, Color.White, 1.0f);

                }
                else
                {
                    // A confirmed choice is drawn tinted dark grey (0.2 on each channel) instead
                    // of white.
                    Icon.Draw(gameTime, Position + ContainerPosition + new Vector2(63, 218), SpriteEffects.None, 1.0f, new Color(.2f, .2f, .2f), 1.0f);
                }
            
            }      

            Selector.Draw(gameTime, Position + ContainerPosition, SpriteEffects.None, 1.0f, Color.White, 1.0f);
            PlayerText.Draw(gameTime, Position + ContainerPosition + new Vector2(0, 420), SpriteEffects.None, 1.0f, Color.White, 1.0f);
            if (Active == true)
            {
                // A bound slot shows the gamer name upper-cased in the Main theme's font; an empty
                // slot shows the join prompt in the same place.
                GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts[GameManager._Themes["Main"].FontName], GamerName.ToUpper(), Position + ContainerPosition + new Vector2(32, 435), Color.Black);
            }
            else
            {
                GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts[GameManager._Themes["Main"].FontName], "Press \"A\"", Position + ContainerPosition + new Vector2(32, 435), Color.Black);
            }
        }

    }
}
