// A stand-in for the client of the Mines score server, which cannot be had. It sends the score
// line over TCP to the address in the environment variable MINES_SCORE_SERVER ("host:port",
// default 127.0.0.1:7480, this machine) instead of a server of its own.
using System;
using System.Globalization;
using System.Net.Sockets;
using System.Text;

namespace Mines
{
    /// <summary>
    /// Sends a won game's time to the score server.
    /// </summary>
    public class TCPConnection
    {
        /// <summary>
        /// The connection must stand within this many milliseconds.
        /// </summary>
        const int ConnectTimeout = 3000;

        string host = "127.0.0.1";
        int port = 7480;

        public TCPConnection()
        {
            string server = Environment.GetEnvironmentVariable("MINES_SCORE_SERVER");
            if (!string.IsNullOrEmpty(server))
            {
                int colon = server.LastIndexOf(':');
                host = server.Substring(0, colon);
                port = int.Parse(server.Substring(colon + 1), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Sends the line "name;milliseconds;difficulty". Throws when no server answers (refused, or
        /// no connection within ConnectTimeout), which the caller reports to the user.
        /// </summary>
        public void send(string name, double time, string difficulty)
        {
            using (TcpClient client = new TcpClient())
            {
                if (!client.ConnectAsync(host, port).Wait(ConnectTimeout))
                    throw new SocketException((int)SocketError.TimedOut);
                byte[] line = Encoding.UTF8.GetBytes(name + ";" + time.ToString(CultureInfo.InvariantCulture) + ";" + difficulty + "\n");
                client.GetStream().Write(line, 0, line.Length);
            }
        }
    }
}
