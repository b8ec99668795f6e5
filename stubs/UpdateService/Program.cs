// Stand-in for the maker's web service, which can't be had here. Start it with
//   dotnet run --project stubs/UpdateService -- http://127.0.0.1:5080/clientapi/ [--catalogue FILE] [--min-app-version N]
// and point the program at it with ELSAVIA_SERVICE_URL=http://127.0.0.1:5080/clientapi.
using System;
using System.IO;
using System.Threading;

namespace UpdateService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/clientapi/";
            var cataloguePath = Path.Combine(AppContext.BaseDirectory, "Catalogue", "Catalogue.xml");
            var minimumAppVersion = 1;
            for (var i = 1; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--catalogue")
                    cataloguePath = args[i + 1];
                else if (args[i] == "--min-app-version")
                    minimumAppVersion = int.Parse(args[i + 1]);
            }

            using (var server = new UpdateServer(prefix, cataloguePath, minimumAppVersion))
            {
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                server.Start();
                Console.WriteLine("UpdateService listening on " + prefix + " with " + cataloguePath);
                stop.Wait();
            }
        }
    }
}
