using System;

namespace image_translate
{
    /// <summary>
    /// One news item of the server, shown for Display_time seconds while it is valid.
    /// </summary>
    public class news_content
    {
        public string title;
        public string content;
        public int Display_time;
        public DateTime pubdate;
        public int valid_left_days;
    }
}
