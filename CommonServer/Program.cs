using System;
using System.Collections;
using System.Configuration;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace CommonServer
{
    /// <summary>
    /// The remoting host: serves PelreRen.DataAccess.DataAccess and PelreRen.DataAccess.User as
    /// tcp://host:port/DataAccess and /User, the port from the appSetting "Port" (9999).
    /// </summary>
    public class Server
    {
        public static void Start(int port)
        {
            BinaryServerFormatterSinkProvider formatter = new BinaryServerFormatterSinkProvider();
            formatter.TypeFilterLevel = TypeFilterLevel.Full;
            Hashtable properties = new Hashtable();
            properties["port"] = port;
            ChannelServices.RegisterChannel(new TcpChannel(properties, null, formatter), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(PelreRen.DataAccess.DataAccess), "DataAccess", WellKnownObjectMode.SingleCall);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(PelreRen.DataAccess.User), "User", WellKnownObjectMode.SingleCall);
        }

        static void Main()
        {
            string setting = ConfigurationManager.AppSettings["Port"];
            int port = string.IsNullOrEmpty(setting) ? 9999 : int.Parse(setting);
            Start(port);
            Console.WriteLine("CommonServer: tcp://" + Environment.MachineName + ":" + port + "/DataAccess and /User; stop with Ctrl+C.");
            // Runs until the process is stopped (Ctrl+C or a signal); needs no console input.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
