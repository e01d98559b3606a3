// Stand-in for EasyStorage's IAsyncSaveDevice (EasyStorage is an XNA storage library that
// MonoGame cannot build).

namespace EasyStorage
{
    /// <summary>
    /// A storage device that reads and writes save files away from the game loop.
    /// </summary>
    public interface IAsyncSaveDevice
    {
        /// <summary>
        /// True once a device has been chosen and files can be saved and loaded.
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// True while a save or load is still running.
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Creates (or replaces) the file and hands its stream to saveAction.
        /// </summary>
        void SaveAsync(string containerName, string fileName, FileAction saveAction);

        /// <summary>
        /// Opens the file, if it exists, and hands its stream to loadAction.
        /// </summary>
        void LoadAsync(string containerName, string fileName, FileAction loadAction);
    }
}
