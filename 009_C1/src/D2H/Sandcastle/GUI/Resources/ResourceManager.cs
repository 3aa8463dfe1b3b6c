/*
 * Loads resources embedded in the executing assembly by putting the resource namespace in front of
 * a local path, and returns them as a raw stream, an image or an icon. GetImage and GetIcon both
 * go through GetStream and return null when no resource has that name. The SandcastleLogoIcon
 * property reads its icon from the Icons folder.
 */
namespace C1.D2H.Sandcastle.GUI.Resources
{
    internal static class ResourceManager
    {
        public static System.IO.Stream GetStream(string localFilePath)
        {
            System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // For example, "Icons.Sandcastle.ico" becomes
            // "C1.D2H.Sandcastle.GUI.Resources.Icons.Sandcastle.ico". A name with no matching
            // resource gives null.
            return currentAssembly.GetManifestResourceStream("C1.D2H.Sandcastle.GUI.Resources." + localFilePath);
        }

        public static System.Drawing.Image GetImage(string localFilePath)
        {
            using (System.IO.Stream imageStream = GetStream(localFilePath))
            {
                if (imageStream == null)
                    return null;

                // The image keeps reading from its stream, so it gets a copy that stays open.
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                imageStream.CopyTo(memoryStream);
                return System.Drawing.Image.FromStream(memoryStream);
            }
        }

        public static System.Drawing.Icon GetIcon(string iconFileName)
        {
            using (System.IO.Stream imageStream = GetStream("Icons." + iconFileName))
            {
                if (imageStream == null)
                    return null;

                return new System.Drawing.Icon(imageStream);
            }
        }

        #region Well Know Icons

        /// <summary>
        /// Every read builds a new Icon from the resource. The value is not cached.
        /// </summary>
        public static System.Drawing.Icon SandcastleLogoIcon { get { return GetIcon("Sandcastle.ico"); } }

        #endregion // Well Know Icons
    }
} // namespace C1.D2H.Sandcastle.GUI.Resources
