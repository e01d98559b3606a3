using System;
using System.IO;
using Microsoft.Xna.Framework;
using Xunit;

namespace DvS.Tests
{
    /// <summary>
    /// One Game1 for the whole run (the game keeps its state in statics), started the way Program.Main
    /// starts it and stepped frame by frame. Needs a display: the README's test command runs under Xvfb.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public Game1 Game { get; private set; }

        public GameFixture()
        {
            // The saved score table is read at start from here; an empty folder keeps the shipped one.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("dvs-data").FullName);
            Game = new Game1();
            Game.RunOneFrame();
        }

        /// <summary>Runs the game's own loop for this many frames.</summary>
        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
