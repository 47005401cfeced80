namespace Setup.Properties
{
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Setup.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap divider
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("divider"))); }
        }

        internal static System.Drawing.Bitmap header
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("header"))); }
        }
    }
}
