// Example host: plays the key server that publishes 007's BratelixRemoteKey over .NET Remoting
// (TCP, object name FldKeyServer) and receives its calls as the IObserver. It keeps what the
// clients set and answers a start-up request with a machine number of its own count, which becomes
// the machine it serves. Given a dongle configuration file, it loads it first (007's
// BratelixDongleConfig.LoadFile) and shows what it holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Bratelix.RemoteKey;
using Bratelix.RemoteKey.BratelixDongleConfig;

namespace RemoteKeyHost
{
    class Program : IObserver
    {
        int machines;

        public string RequestConnection(string text)
        {
            machines++;
            Console.WriteLine("request: " + text);
            // The last machine to ask is the one the server serves.
            Cache.GetInstance().SetMachineOnServer = "M" + machines;
            return "M" + machines;
        }

        public void SetId(string text) { Console.WriteLine("id: " + text); }
        public void SetPassword(string text) { Console.WriteLine("password: " + text); }
        public void SetCustomer(string text) { Console.WriteLine("customer: " + text); }
        public void SetMachine(string text) { Console.WriteLine("machine: " + text); }
        public void SetOptions(bool[] arr) { Console.WriteLine("options: " + arr.Length); }
        public void SetClientAlive(string text) { Console.WriteLine("alive: " + text); }
        public void SetMachinesOnNet(int value) { Console.WriteLine("machines on net: " + value); }
        public void SetPcOfficesOnNet(int value) { Console.WriteLine("offices on net: " + value); }
        public void SetAccCounter1(int value) { Console.WriteLine("counter1: " + value); }
        public void SetAccCounter2(int value) { Console.WriteLine("counter2: " + value); }
        public void SetAccCounter3(int value) { Console.WriteLine("counter3: " + value); }

        /// <summary>RemoteKeyHost [port] [dongle configuration file] (port 80 by default); it serves
        /// until its input ends.</summary>
        static void Main(string[] args)
        {
            if (args.Length > 1)
                try
                {
                    BratelixDongleConfig config = BratelixDongleConfig.LoadFile(args[1]);
                    Console.WriteLine(config == null ? "no dongle configuration: " + args[1] : "dongle configuration: key " + config.keyID
                        + ", order " + config.orderID + ", customer " + config.customerName + ", positions " + string.Join(" ", config.pos ?? new List<int>()));
                }
                catch (InvalidOperationException e)
                {
                    Console.WriteLine("dongle configuration: " + e.Message + " " + e.InnerException?.Message);
                }
            IDictionary properties = new Hashtable();
            properties["port"] = args.Length > 0 ? args[0] : "80";
            properties["bindTo"] = "127.0.0.1";
            TcpChannel channel = new TcpChannel(properties, null, null);
            ChannelServices.RegisterChannel(channel, false);
            Cache.Attach(new Program());
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(BratelixRemoteKey), "FldKeyServer", WellKnownObjectMode.Singleton);
            Console.WriteLine("listening on " + properties["port"]);
            Console.In.ReadToEnd();
        }
    }
}
