// Stand-in for the library's content server, its dictionary web service and the book search feed:
// starts the LibraryServer on this machine. Usage: Talbenor.StandInServer.exe [port] [data folder]
// (defaults 8765 and the data folder beside the exe).
using System;
using System.IO;
using System.Threading;

namespace Talbenor.StandInServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            new LibraryServer(data, port).Start();
            string site = "http://localhost:" + port;
            Console.WriteLine("Serving {0} on {1}; appSettings for the program:", Path.GetFullPath(data), site);
            Console.WriteLine("  LanguageListURL={0}/Services/Rest.svc/Languages", site);
            Console.WriteLine("  ContentUpdateURL={0}/WinApp/Services/WinApp.asmx", site);
            Console.WriteLine("  DictionaryURL={0}/Services/DictService.asmx", site);
            Console.WriteLine("  RegisterInstallURL={0}/Services/Rest.svc/Register", site);
            Console.WriteLine("  RealBookAtomURL={0}/books/feeds/volumes?q=", site);
            Console.WriteLine("  DownloadFolderURL={0}/WinApp/DownloadResources/ (version description: VERSION.XML there)", site);
            Console.WriteLine("  OnLineCheckHost=localhost");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
