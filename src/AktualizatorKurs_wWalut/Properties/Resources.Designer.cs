namespace AktualizatorKursówWalut.Properties
{
    /// <summary>
    /// Dostęp do zasobów aplikacji z pliku Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("AktualizatorKursówWalut.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Valdavan
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Valdavan"); }
        }
    }
}
