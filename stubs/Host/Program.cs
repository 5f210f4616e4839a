// Stands in for the browser page that embeds the plug-in: it starts Project_7's App, then runs the
// UI thread for the seconds given as the argument, or until the process is stopped.
using System.Globalization;
using Silverlight.Host;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Plugin.Start(new Project_7.App());
            Plugin.Run(args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : -1);
        }
    }
}
