namespace Talbenor.Constants
{
    public class StateNames
    {
        /// <summary>
        /// Key for the navigation tree's selected items; readers must use this exact string.
        /// </summary>
        public static string selectedIDs = "state://NavTree.selectedIDs";
    }
}
