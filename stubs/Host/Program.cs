// The host program (a stand-in for AutoCAD Map 3D with its Industry Model): loads the part
// assemblies, opens a document, starts the plug-ins and runs what is typed.
using System;
using System.IO;
using System.Linq;

namespace Belderix.Host
{
    public static class Program
    {
        /// <summary>
        /// usage: BelderixHost [part.dll ...] [--doc file.sqlite] [-c "COMMAND answer ..."]...
        /// Without -c the lines of standard input are run.
        /// </summary>
        public static int Main(string[] args)
        {
            var session = new HostSession(Console.Out);
            var assemblies = args.Where((a, i) => a.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) && (i == 0 || (args[i - 1] != "--doc" && args[i - 1] != "-c"))).ToList();
            var docIndex = Array.IndexOf(args, "--doc");
            session.LoadAssemblies(assemblies.Count > 0 ? assemblies : HostSession.PartAssembliesIn(AppDomain.CurrentDomain.BaseDirectory));
            session.Start(docIndex >= 0 && docIndex + 1 < args.Length ? args[docIndex + 1] : null);
            var commands = args.Select((a, i) => (a, i)).Where(t => t.a == "-c" && t.i + 1 < args.Length).Select(t => args[t.i + 1]).ToList();
            if (commands.Count > 0)
            {
                commands.ForEach(c => session.Execute(c));
            }
            else
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    session.Execute(line);
                }
            }
            session.Stop();
            return 0;
        }
    }
}
