// Stand-in for EasyStorage's SharedSaveDevice (EasyStorage is an XNA storage library that MonoGame
// cannot build). A small working replacement: the one storage device of this machine is the
// user's local application data folder, and each container is a folder in it.

using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    /// <summary>
    /// The save device shared by all players. Files live at
    /// LocalApplicationData/&lt;container&gt;/&lt;file&gt; (on Linux ~/.local/share/...), and each
    /// save or load runs on a background task.
    /// </summary>
    public class SharedSaveDevice : GameComponent, IAsyncSaveDevice
    {
        private int runningOperations;
        private volatile bool isReady;

        /// <summary>
        /// There is no device selector here, so this is never raised.
        /// </summary>
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;

        /// <summary>
        /// The local folder cannot be unplugged, so this is never raised.
        /// </summary>
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;

        public SharedSaveDevice()
            : base(null)
        {
        }

        public bool IsReady
        {
            get { return isReady; }
        }

        public bool IsBusy
        {
            get { return Volatile.Read(ref runningOperations) > 0; }
        }

        /// <summary>
        /// Chooses the storage device. This machine has only the local folder, so it is ready at
        /// once without asking.
        /// </summary>
        public void PromptForDevice()
        {
            isReady = true;
        }

        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            Run(() =>
            {
                string folder = ContainerFolder(containerName);
                Directory.CreateDirectory(folder);
                using (FileStream stream = File.Create(Path.Combine(folder, fileName)))
                {
                    saveAction(stream);
                }
            });
        }

        public void LoadAsync(string containerName, string fileName, FileAction loadAction)
        {
            Run(() =>
            {
                string path = Path.Combine(ContainerFolder(containerName), fileName);
                if (File.Exists(path))
                {
                    using (FileStream stream = File.OpenRead(path))
                    {
                        loadAction(stream);
                    }
                }
            });
        }

        /// <summary>
        /// The local folder is made if a new user has none yet, so the path is never relative.
        /// </summary>
        private static string ContainerFolder(string containerName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), containerName);
        }

        /// <summary>
        /// Runs the file operation on a background task. IsBusy turns true before it starts and
        /// false when it ends, even if the action throws; such an error is written to the
        /// console's error output, since the game has no way to hear of it.
        /// </summary>
        private void Run(Action operation)
        {
            Interlocked.Increment(ref runningOperations);
            Task.Run(() =>
            {
                try
                {
                    operation();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Save device: " + e);
                }
                finally
                {
                    Interlocked.Decrement(ref runningOperations);
                }
            });
        }
    }
}
