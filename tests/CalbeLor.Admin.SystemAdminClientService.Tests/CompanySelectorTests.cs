/*
 * Hosts the company selector in this process over basic HTTP on a free loopback port, and talks to
 * it through a client channel built from the same binding and address. xUnit makes a new instance
 * for every test, so each test gets its own host and channel, and Dispose tears both down. Each
 * test seeds rows straight into the configuration database through Scalar and then checks that the
 * service's reply reflects them. Names and session IDs carry a fresh GUID, so rows left by earlier
 * runs or by other tests can't match by accident.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using CalbeLor.Admin.Contracts;
using CalbeLor.Admin.SystemAdminClientService;
using Npgsql;
using Sage.Web.Common.Contracts;
using Xunit;

namespace CalbeLor.Admin.SystemAdminClientService.Tests
{
    /// <summary>The company selector hosted with WCF on 127.0.0.1 and called through a client channel.</summary>
    public class CompanySelectorTests : IDisposable
    {
        private readonly ServiceHost host;
        private readonly ChannelFactory<ICompanySelector> factory;
        private readonly ICompanySelector client;

        public CompanySelectorTests()
        {
            // Binding to port 0 makes the system pick a free port. The listener is stopped again
            // straight away so that the service host can bind that same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = "http://127.0.0.1:" + port + "/CompanySelector.svc";

            host = new ServiceHost(typeof(CompanySelector));
            // .NET's host takes the service behaviours off the service class's attributes; Mono's does not, so
            // the test adds them as that host would.
            foreach (IServiceBehavior behavior in typeof(CompanySelector).GetCustomAttributes(true).OfType<IServiceBehavior>())
            {
                // Description.Behaviors holds at most one behaviour of each type and throws on a
                // second one. The type check skips attributes whose behaviour type is already
                // there.
                if (!host.Description.Behaviors.Contains(behavior.GetType())) host.Description.Behaviors.Add(behavior);
            }
            host.AddServiceEndpoint(typeof(ICompanySelector), new BasicHttpBinding(), address);
            // The host must be open before the channel below is used. Every test calls through the
            // client, so opening it here is required.
            host.Open();
            factory = new ChannelFactory<ICompanySelector>(new BasicHttpBinding(), address);
            client = factory.CreateChannel();
        }

        public void Dispose()
        {
            // Abort tears the channel and the host down without waiting and without throwing on a
            // faulted state, unlike Close. A test that ends in a fault therefore still cleans up.
            factory.Abort();
            host.Abort();
        }

        private static object Scalar(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["CalbeLorConfiguration"].ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("p" + i, values[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        private static MessagePrincipalHeader Header()
        {
            // No tblSessionInfo row is seeded for this session ID. The test still expects
            // GetCompanies to answer when this header is sent.
            return new MessagePrincipalHeader { Principal = new MessagePrincipal { SessionID = "test-session" } };
        }

        [Fact]
        public void GetCompanies_lists_the_companies_of_the_configuration_database()
        {
            string name = "Company " + Guid.NewGuid();
            int id = (int)Scalar("INSERT INTO tblCompany (CompanyName, CompanyDBServerName, CompanyDBName) VALUES (@p0, 'dbhost', 'companydb') RETURNING CompanyID", name);

            CompanyListResponse response = client.GetCompanies(Header());

            // Single picks out the seeded company by its ID, since the table may hold companies
            // from other tests or runs.
            var company = response.Companies.Single(c => c.CompanyNo == id);
            Assert.Equal(name, company.CompanyName);
            Assert.Equal("dbhost;companydb", company.DbServerParams);
        }

        [Fact]
        public void KeepAlive_is_alive_only_for_a_recorded_session()
        {
            int userID = (int)Scalar("INSERT INTO tblUser (UserLoginName) VALUES (@p0) RETURNING UserID", "user-" + Guid.NewGuid());
            string sessionID = Guid.NewGuid().ToString("N");
            Scalar("INSERT INTO tblSessionInfo (SessionID, UserID) VALUES (@p0, @p1)", sessionID, userID);

            Assert.True(client.KeepAlive(new KeepAliveRequest { AuthenticationTicket = sessionID }).IsAlive);
            // A fresh GUID was never inserted into tblSessionInfo, so it stands for an unknown
            // session.
            Assert.False(client.KeepAlive(new KeepAliveRequest { AuthenticationTicket = Guid.NewGuid().ToString("N") }).IsAlive);
        }

        [Fact]
        public void ConnectCompany_is_refused_by_the_licence_and_the_client_gets_the_fault()
        {
            int id = (int)Scalar("INSERT INTO tblCompany (CompanyName) VALUES (@p0) RETURNING CompanyID", "Company " + Guid.NewGuid());

            // The company has no licence, so the service refuses the connection. The refusal
            // reaches the client as a FaultException whose message names the licence.
            var fault = Assert.Throws<FaultException>(() => client.ConnectCompany(new ConnectRequest { CompanyID = id, Computer = "PC1", IPAddress = "127.0.0.1" }));

            Assert.Contains("licence", fault.Message);
        }
    }
}
