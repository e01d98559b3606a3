// Stand-in for EasyStorage's SaveDeviceEventResponse enum (EasyStorage is an XNA storage library
// that MonoGame cannot build).

namespace EasyStorage
{
    /// <summary>
    /// What to do after the storage device selector is cancelled or the device is lost.
    /// </summary>
    public enum SaveDeviceEventResponse
    {
        /// <summary>
        /// Show the device selector again until a device is chosen.
        /// </summary>
        Force
    }
}
