// Stand-in for EasyStorage's FileAction delegate (EasyStorage is an XNA storage library that
// MonoGame cannot build).

using System.IO;

namespace EasyStorage
{
    /// <summary>
    /// Reads or writes one save file through the stream it is handed.
    /// </summary>
    public delegate void FileAction(Stream stream);
}
