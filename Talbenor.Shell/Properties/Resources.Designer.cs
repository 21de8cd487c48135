namespace Talbenor.Shell.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Talbenor.Shell.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap DocsWithPlus {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DocsWithPlus", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap RepeatHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RepeatHS", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap USB {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("USB", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Cloud {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Cloud", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Help {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Help", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap CheckUpdates {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CheckUpdates", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap WriteEmail {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("WriteEmail", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Information {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Information", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap SunShine {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SunShine", resourceCulture)));
            }
        }
    }
}
