namespace image_translate
{
    /// <summary>
    /// What a worker thread of the form is started with.
    /// </summary>
    public class Thread_Parameter
    {
        public int id;
        public string source;
        public string target;
        public string file_name_needupload;
        public string folder_name;
        public string cell_no;
        public string password;
        public double progressDuty;
        public int count_of_target;
    }
}
