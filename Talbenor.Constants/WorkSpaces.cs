/*
 * Provides four workspace names as static string fields, so every caller uses the same spelling of
 * each name.
 */
using System;

namespace Talbenor.Constants
{
    public class WorkSpaces
    {
        public static String RightWorkSpace = "RightWorkSpace";
        public static String LeftWorkSpace = "LeftWorkSpace";
        public static String QuickSearchWorkspace = "QuickSearchWorkspace";
        public static String BookmarksWorkspace = "BookmarksWorkspace";

    }
}
