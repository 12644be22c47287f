// Stand-in for the program's web server (RecordsService): start with the data folder and the address to listen on.
using System;
using System.Threading;

namespace RecordsService
{
    class Program
    {
        /// <summary>
        /// RecordsService.exe [数据目录] [监听地址]；默认 data 和 http://127.0.0.1:5080/，Ctrl+C 结束
        /// </summary>
        static void Main(string[] args)
        {
            var server = new Server(args.Length > 0 ? args[0] : "data", args.Length > 1 ? args[1] : "http://127.0.0.1:5080/");
            server.Start();
            Console.WriteLine("RecordsService listening on {0}", server.Prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
