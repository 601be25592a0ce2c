using System;
using System.Windows.Forms;

namespace image_translate
{
    static class Program
    {
        /// <summary>
        /// The program's entry point. An updater starts it with the old process id and a path.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            DotNet_Context_Env.start_up_args = args;
            Application.Run(new Main_form());
        }
    }
}
