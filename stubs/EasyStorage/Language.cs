// Stand-in for EasyStorage's Language enum (EasyStorage is an XNA storage library that MonoGame
// cannot build).

namespace EasyStorage
{
    /// <summary>
    /// Languages the storage prompts can be shown in.
    /// </summary>
    public enum Language
    {
        English,
        Spanish
    }
}
