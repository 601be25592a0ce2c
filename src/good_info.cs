namespace image_translate
{
    /// <summary>
    /// One plan of the donation tab, as the server lists it.
    /// </summary>
    public class good_info
    {
        public int goodid;
        public string describe;
        public int price;
    }
}
