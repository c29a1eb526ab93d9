namespace GUILayer
{
    /// <summary>
    /// The language the app's texts are shown in.
    /// </summary>
    public static class CPILanguage
    {
        /// <summary>
        /// The code of the active language (for example "de"), as PIResources.SetLanguage set it.
        /// </summary>
        public static string CurrentLanguageCode
        {
            get { return PIResourceStrings.GetActiveLanguage(); }
        }
    }
}
