// Stand-in for EasyStorage's EasyStorageSettings (EasyStorage is an XNA storage library that
// MonoGame cannot build).

namespace EasyStorage
{
    /// <summary>
    /// Settings for the storage library.
    /// </summary>
    public static class EasyStorageSettings
    {
        /// <summary>
        /// Chooses the languages of the storage prompts. This machine has one storage folder and
        /// shows no prompts, so there is no text to translate.
        /// </summary>
        public static void SetSupportedLanguages(params Language[] supportedLanguages)
        {
        }
    }
}
