using System;

namespace image_translate
{
    /// <summary>
    /// The version the server offers and where to download it.
    /// </summary>
    public class updata_respond
    {
        public Version Target_version;
        public string download_url;
    }
}
