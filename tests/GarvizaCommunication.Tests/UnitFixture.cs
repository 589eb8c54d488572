using System.Configuration;
using System.Net;
using System.Net.Sockets;
using Garviza.Communication.Stubs;
using Xunit;

namespace Garviza.Communication.Tests
{
    /// <summary>
    /// The stand-in unit from stubs/, started once on this machine with the programs' own Port and
    /// Password, for every test of the "unit" collection; the tests of that collection run one at a time.
    /// </summary>
    public class UnitFixture : System.IDisposable
    {
        public static readonly string Url = ConfigurationManager.AppSettings["URL"];
        public static readonly int Port = int.Parse(ConfigurationManager.AppSettings["Port"]);
        public static readonly string Password = ConfigurationManager.AppSettings["Password"];

        private readonly GarvizaUnit unit = new GarvizaUnit(Port, Password);

        public UnitFixture()
        {
            unit.Start();
        }

        public void Dispose()
        {
            unit.Stop();
        }

        /// <summary>A port on this machine where nothing listens.</summary>
        public static int FreePort()
        {
            TcpListener fListener = new TcpListener(IPAddress.Loopback, 0);
            fListener.Start();
            int fPort = ((IPEndPoint)fListener.LocalEndpoint).Port;
            fListener.Stop();
            return fPort;
        }
    }

    [CollectionDefinition("unit")]
    public class UnitCollection : ICollectionFixture<UnitFixture>
    {
    }
}
