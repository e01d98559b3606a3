// Stand-in for EasyStorage's SaveDeviceEventArgs (EasyStorage is an XNA storage library that
// MonoGame cannot build).

using System;

namespace EasyStorage
{
    /// <summary>
    /// Passed to the save device's events; the handler sets how the device responds.
    /// </summary>
    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }
}
