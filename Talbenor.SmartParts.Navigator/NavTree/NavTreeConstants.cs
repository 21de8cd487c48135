namespace Talbenor.SmartParts.Navigator.NavTree
{
    /// <summary>
    /// Command names used to publish and subscribe to navigator actions; they must match on both
    /// sides.
    /// </summary>
    public static class NavTreeConstants
    {
        public const string BookSelected = "command://NavTreeConstants.BookSelected";
        public const string LanguageSelected = "command://NavTreeConstants.LanguageSelected";
        public const string Download = "command://NavTreeConstants.Download";
    }
}
