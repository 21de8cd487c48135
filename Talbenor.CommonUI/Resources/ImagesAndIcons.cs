/*
 * Serves bitmaps from the assembly's embedded resources through one ResourceManager that is
 * created on first use. Each property looks its image up by a fixed key and casts the result to
 * Bitmap.
 */
namespace Talbenor.Resources
{
    /// <summary>
    /// The images the work items show beside their tabs, read from ImagesAndIcons.resx.
    /// </summary>
    public class ImagesAndIcons
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resource's full name (namespace plus file
                // name), or GetObject finds nothing.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Talbenor.Resources.ImagesAndIcons", typeof(ImagesAndIcons).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// GetObject returns null for a key that is not in the resources, so the cast and the
        /// getter return null instead of throwing.
        /// </summary>
        public static System.Drawing.Bitmap Book { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Book"); } }

        public static System.Drawing.Bitmap Books { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Books"); } }

        public static System.Drawing.Bitmap SearchLibrary { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SearchLibrary"); } }

        public static System.Drawing.Bitmap bookmark1 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bookmark1"); } }
    }
}
