namespace MtTrace.Properties
{
    /// <summary>
    /// Strongly typed access to MtTraceRes.resx.
    /// </summary>
    internal class MtTraceRes
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("MtTrace.Properties.MtTraceRes", typeof(MtTraceRes).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Pin0
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pin0"); }
        }

        internal static System.Drawing.Bitmap Pin1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pin1"); }
        }
    }
}
