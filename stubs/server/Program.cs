// Starts the stand-in server: image_translate_server.exe <port>. It keeps its accounts in
// accounts.json beside the exe.
using System;
using System.IO;
using System.Threading;

namespace image_translate_server
{
    static class Program
    {
        static void Main(string[] args)
        {
            var port = Convert.ToInt32(args[0]);
            var server = new Stand_in_server(port,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server_data.json"),
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.json"));
            server.Start();
            Console.WriteLine("stand-in server on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
