namespace TxtToBrl.Properties
{
    /// <summary>
    /// The resources of Resources.resx (written by hand in the shape Visual Studio generates).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("TxtToBrl.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap _6ten
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("6ten", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Heiki
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Heiki", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Taihi
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Taihi", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Genbun
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Genbun", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Wakati
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Wakati", resourceCulture); }
        }
    }
}
