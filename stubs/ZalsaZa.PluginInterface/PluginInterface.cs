// Stand-in for the host program's plug-in interface: the host itself can't be had, so this holds
// only what the plug-in uses, enough for the plug-in to load, start and receive the host's event.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalsaZa.PluginInterface
{
    public enum PluginResult
    {
        Success
    }

    public class PluginInitParameters
    {
    }

    public class PluginMetadata
    {
        public string DisplayName { get; set; }
    }

    public abstract class BasePlugin : IDisposable
    {
        public PluginMetadata Metadata { get; } = new PluginMetadata();

        public virtual Task<PluginResult> InitAsync(PluginInitParameters parameters)
        {
            return Task.FromResult(PluginResult.Success);
        }

        public virtual Task<PluginResult> ExecuteAsync(object parameter)
        {
            return Task.FromResult(PluginResult.Success);
        }

        /// <summary>
        /// The caption the host shows for the plug-in.
        /// </summary>
        public virtual string SetupCaption()
        {
            return Metadata.DisplayName;
        }

        public virtual void Dispose()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginVersionAttribute : Attribute
    {
        public PluginVersionAttribute(string version)
        {
            Version = version;
        }

        public string Version { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class OrderAttribute : Attribute
    {
        public OrderAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; }
    }

    public class FlightLogFileGeneratingEventArgs : EventArgs
    {
        public FlightLogFileGeneratingEventArgs(IEnumerable<string> filesInZip)
        {
            FilesInZip = filesInZip;
        }

        /// <summary>
        /// The paths of the files going into the flight log zip.
        /// </summary>
        public IEnumerable<string> FilesInZip { get; }
    }

    public static class PluginEvent
    {
        public static event EventHandler<FlightLogFileGeneratingEventArgs> FlightLogFileGenerating;

        /// <summary>
        /// Raised by the host before it zips a flight log.
        /// </summary>
        public static void OnFlightLogFileGenerating(object sender, FlightLogFileGeneratingEventArgs e)
        {
            FlightLogFileGenerating?.Invoke(sender, e);
        }
    }
}
