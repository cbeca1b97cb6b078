// STAND-IN: the updater that the service starts from beside its exe, which can't be had here.
// With /justcheck it exits 2 when an update is waiting (a file update.pending beside it), else 0.
// Without it (the service's /fromservice run) it "installs" the update: removes that file, exits 0.
using System;
using System.IO;
using System.Linq;

namespace WyUpdate
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var pending = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.pending");
            if (args.Contains("/justcheck"))
            {
                var found = File.Exists(pending);
                Console.WriteLine(found ? "wyUpdate: an update is waiting" : "wyUpdate: no update");
                return found ? 2 : 0;
            }

            File.Delete(pending);
            Console.WriteLine("wyUpdate: update installed");
            return 0;
        }
    }
}
