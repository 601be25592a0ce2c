namespace image_translate.Properties
{
    /// <summary>
    /// The program's strongly typed resources: the two pictures on the donation and login tabs.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("image_translate.Properties.Resources",
                        typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap alipay
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("alipay"); }
        }

        internal static global::System.Drawing.Bitmap 企业微信
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("企业微信"); }
        }
    }
}
