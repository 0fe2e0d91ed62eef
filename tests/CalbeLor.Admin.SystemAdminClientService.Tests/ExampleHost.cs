/*
 * Runs the example service host as a separate process on a free loopback port, waits until it
 * reports that it is listening, and opens a client channel to its SystemAdminClient endpoint. Test
 * classes take it as an xUnit class fixture, so one process and one channel serve all the tests of
 * a class. The static helpers, imported by the tests with using static, seed users, sessions and
 * companies into the configuration database and attach a session principal to requests. Dispose
 * stops the host by writing a line to its standard input and kills it if it hasn't exited within
 * ten seconds.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using CalbeLor.Admin.Contracts;
using Npgsql;
using Sage.Web.Common.Contracts;

namespace CalbeLor.Admin.SystemAdminClientService.Tests
{
    /// <summary>
    /// The example host (examples/CalbeLorAdminServiceHost) started on a free port of 127.0.0.1, a client of its
    /// SystemAdminClient service, and the configuration database the tests seed.
    /// </summary>
    public sealed class ExampleHost : IDisposable
    {
        private readonly Process process;
        private readonly ChannelFactory<ISystemAdminClient> factory;

        public ExampleHost()
        {
            // Port 0 lets the system choose a free port. The listener is released so the child
            // process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalbeLorAdminServiceHost.exe");
            // Starts the host .exe through the same executable that runs the tests. The exe path
            // is quoted so that a base directory with spaces stays one argument, and the port
            // follows it.
            var start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + exe + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            process = Process.Start(start);
            // Blocks until the host writes its first line. If the stream ends (null) or the line
            // doesn't start with "Listening", the constructor throws, and every test in the class
            // then fails.
            string line = process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("Listening")) throw new InvalidOperationException("The example host did not start: " + line);

            factory = new ChannelFactory<ISystemAdminClient>(new BasicHttpBinding(), "http://127.0.0.1:" + port + "/SystemAdminClient.svc");
            Client = factory.CreateChannel();
        }

        public ISystemAdminClient Client { get; private set; }

        public void Dispose()
        {
            factory.Abort();
            // The host is asked to stop with an empty line on its standard input. If it hasn't
            // exited after 10000 ms, it is killed.
            process.StandardInput.WriteLine();
            if (!process.WaitForExit(10000)) process.Kill();
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["CalbeLorConfiguration"].ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                // A null value is sent as DBNull.Value, which is SQL NULL.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
                connection.Open();
                object value = command.ExecuteScalar();
                // A NULL column and a query that returns no row both come back as null. Tests can
                // therefore Assert.Null on a row that was deleted.
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>A new user; with a session when <paramref name="sessionID"/> is given.</summary>
        public static int User(string sessionID = null, int canEditWorkspaces = 0)
        {
            // The login name gets a GUID so that every user is new. UserName is always 'Test
            // user', which a test checks. canEditWorkspaces goes into UserCanEditWorkspaces and
            // defaults to 0.
            int id = (int)Scalar("INSERT INTO tblUser (UserLoginName, UserName, UserCanEditWorkspaces) VALUES (@p0, 'Test user', @p1) RETURNING UserID", "user-" + Guid.NewGuid(), canEditWorkspaces);
            // The session row is added only when a session ID is given. Without one, the user
            // exists but can't call as the principal.
            if (sessionID != null) Scalar("INSERT INTO tblSessionInfo (SessionID, UserID) VALUES (@p0, @p1)", sessionID, id);
            return id;
        }

        public static int Company()
        {
            return (int)Scalar("INSERT INTO tblCompany (CompanyName) VALUES (@p0) RETURNING CompanyID", "Company " + Guid.NewGuid());
        }

        public static T With<T>(T request, string sessionID) where T : MessagePrincipalHeader
        {
            // Changes the request it is given and returns that same instance, so it can be used
            // inline. Reusing a request with another session ID overwrites the earlier principal.
            request.Principal = new MessagePrincipal { SessionID = sessionID };
            return request;
        }

        public static MessagePrincipalHeader Header(string sessionID)
        {
            return With(new MessagePrincipalHeader(), sessionID);
        }
    }
}
