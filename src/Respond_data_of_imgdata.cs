namespace image_translate
{
    /// <summary>
    /// One item of the translation service's ImageData: the source picture and its result.
    /// </summary>
    public class Respond_data_of_imgdata
    {
        public string errorCode;
        public string sourceUrl;
        public string url;
    }
}
