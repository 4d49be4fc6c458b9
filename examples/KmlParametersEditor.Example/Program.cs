using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZalsaZa.PluginInterface;

namespace KmlParametersEditor.Example
{
    /// <summary>
    /// Does the host's part: starts the plug-in, then raises the flight log event ("export FILE...")
    /// or opens the editor dialog ("edit").
    /// </summary>
    internal static class Program
    {
        private static async Task Main(string[] args)
        {
            using (var plugin = new Plugin())
            {
                await plugin.InitAsync(new PluginInitParameters());
                Console.WriteLine(plugin.SetupCaption());

                if (args.FirstOrDefault() == "export")
                {
                    PluginEvent.OnFlightLogFileGenerating(null, new FlightLogFileGeneratingEventArgs(args.Skip(1).ToList()));
                }
                else if (args.FirstOrDefault() == "edit")
                {
                    var thread = new Thread(() => plugin.ExecuteAsync(null).GetAwaiter().GetResult());
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    thread.Join();
                }
            }
        }
    }
}
