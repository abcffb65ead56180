/*
 * Runs a one-shot string echo over TCP port 51111. Server accepts a single connection, reads one
 * string, replies with it plus a suffix, then stops listening. Client sends "Hello" to localhost
 * and prints the reply. Server must already be listening when Client runs, and both sides use
 * BinaryWriter/BinaryReader so the length-prefixed string framing matches.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.IO;


namespace ZenleNix
{
    /// <summary>
    /// Client-Server modal for user communication protocol
    /// </summary>
    public class TCP_IP_Protocol 
    {
        public TCP_IP_Protocol() {}

        public void Client()
        {
            using(TcpClient client = new TcpClient("localhost", 51111))
            using(NetworkStream n = client.GetStream())
            {
                BinaryWriter w = new BinaryWriter(n);
                w.Write("Hello");
                w.Flush();

                BinaryReader r = new BinaryReader(n);
                // Blocks until the server's reply arrives; the Flush above pushes the request out
                // first so the server can read it and answer.
                Console.WriteLine(r.ReadString());
            }
        }

        public void Server()
        {
            TcpListener listener = new TcpListener(IPAddress.Any, 51111);
            listener.Start();

            // Blocks until one client connects; only that client is served before the listener
            // stops.
            using (TcpClient c = listener.AcceptTcpClient())
            using (NetworkStream n = c.GetStream())
            {
                BinaryReader r = new BinaryReader(n);

                String str_r = r.ReadString();

                BinaryWriter w = new BinaryWriter(n);

                w.Write(str_r + " right back!");
                w.Flush();
            }

            listener.Stop();
        }

    }

}
