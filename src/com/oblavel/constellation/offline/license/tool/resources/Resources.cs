namespace com.oblavel.constellation.offline.license.tool.resources
{
    using System.Reflection;
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// Static class containing resources that can be accessed globally.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The Gardadex Video logo loaded from the embedded resource.
        /// </summary>
        public static readonly Image GardadexLogo = LoadGardadexLogo();

        /// <summary>
        /// The Offline License Tool icon loaded from the embedded resource.
        /// </summary>
        public static readonly Icon OltIcon = LoadApplicationIcon();

        /// <summary>
        /// Loads the Gardadex Video logo from the embedded resource.
        /// </summary>
        /// <returns>An Image of the logo.</returns>
        private static Image LoadGardadexLogo()
        {
            // The manifest name is the default namespace plus folder and file name; renaming or
            // moving the file makes this null and the type initializer throws.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("OfflineLicenseTool.Resources.gardadex-logo.jpg");
            if (stream == null)
            {
                throw new FileNotFoundException("Unable to load resources");
            }

            // GDI+ requires the stream to stay open for the Image's lifetime, so it is
            // deliberately not disposed.
            return Image.FromStream(stream);
        }

        /// <summary>
        /// Loads the application icon from the embedded resource.
        /// </summary>
        /// <returns>An Icon of the icon :)</returns>
        private static Icon LoadApplicationIcon()
        {
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("OfflineLicenseTool.Resources.OLT.ico");
            if (stream == null)
            {
                throw new FileNotFoundException("Unable to load resources");
            }
            // The requested size only picks the closest image stored in the .ico; the largest one
            // available is chosen.
            return new Icon(stream,new Size(2560,2560));

        }
    }
}
