namespace EdiTasc.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("EdiTasc.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap Hand
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Hand", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Pin0
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pin0", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Pin1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pin1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Tool
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Tool", resourceCulture); }
        }
    }
}
