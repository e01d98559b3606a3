using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// A character that speaks in cutscenes, stored in GameManager._Actors under the name that
    /// Dialogue.ActorName refers to.
    /// </summary>
    public class Actor
    {
        public string SpriteName;
        public string SoundName;
        public Color TextColor;
        public string Title;

        public Actor(string spriteName, string soundName, Color textColor, string title)
        {
            SpriteName = spriteName;
            SoundName = soundName;
            TextColor = textColor;
            Title = title;
        }
    }
}
