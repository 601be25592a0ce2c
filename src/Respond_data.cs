namespace image_translate
{
    /// <summary>
    /// The server's reply to a login, a balance or a permission query: a result id and its text.
    /// </summary>
    public class Respond_data
    {
        public int id;
        public string obj;
    }
}
