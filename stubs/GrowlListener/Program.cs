/*
 * Stand-in for a Growl server on this machine (no Growl server runs here): it listens on the
 * loopback address for GNTP requests (the Growl Notification Transport Protocol, unencrypted),
 * takes each one (a REGISTER with its notification types, a NOTIFY ...), prints it, keeps it in
 * Received and answers "-OK".
 *   mono GrowlListener.exe [port]      (Growl's port, 23053, by default; Enter stops it)
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GrowlListener
{
    public sealed class Listener : IDisposable
    {
        public const int GrowlPort = 23053;
        private readonly TcpListener _listener;
        private readonly Thread _thread;
        private readonly List<string> _received = new List<string>();

        public Listener(int port = GrowlPort)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _thread = new Thread(Run) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>Prints each request taken when set (the console program sets it).</summary>
        public TextWriter Log { get; set; }

        /// <summary>The requests taken so far, each as its text.</summary>
        public IList<string> Received { get { lock (_received) return _received.ToArray(); } }

        /// <summary>Waits up to the timeout for the count of requests to reach n.</summary>
        public bool WaitFor(int n, TimeSpan timeout)
        {
            lock (_received)
            {
                var end = DateTime.UtcNow + timeout;
                while (_received.Count < n)
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(_received, left)) return _received.Count >= n;
                }
                return true;
            }
        }

        private void Run()
        {
            while (true)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                using (client)
                {
                    try { Take(client.GetStream()); }
                    catch (IOException) { }
                }
            }
        }

        private void Take(NetworkStream stream)
        {
            stream.ReadTimeout = 5000;
            var first = ReadBlock(stream);
            if (first == null) return;
            var text = new StringBuilder(first);
            var action = first.Split(' ').Length > 1 ? first.Split(' ')[1].Trim() : string.Empty;
            // A REGISTER is followed by one block for each notification type.
            var count = 0;
            foreach (var line in first.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                if (line.StartsWith("Notifications-Count:", StringComparison.OrdinalIgnoreCase)) int.TryParse(line.Substring(20).Trim(), out count);
            for (var i = 0; i < count; i++) text.Append(ReadBlock(stream));

            var request = text.ToString();
            lock (_received) { _received.Add(request); Monitor.PulseAll(_received); }
            if (Log != null) Log.WriteLine(request);

            var answer = Encoding.UTF8.GetBytes("GNTP/1.0 -OK NONE\r\nResponse-Action: " + action + "\r\n\r\n");
            stream.Write(answer, 0, answer.Length);
        }

        /// <summary>One block of header lines up to the empty line that ends it, with that line.</summary>
        private static string ReadBlock(Stream stream)
        {
            var bytes = new List<byte>();
            while (true)
            {
                var b = stream.ReadByte();
                if (b < 0) return bytes.Count == 0 ? null : Encoding.UTF8.GetString(bytes.ToArray());
                bytes.Add((byte)b);
                // The empty line: GNTP says CRLF, the connector under Mono ends some lines with LF alone.
                var n = bytes.Count;
                if (n >= 2 && bytes[n - 1] == '\n' && (bytes[n - 2] == '\n' || n >= 3 && bytes[n - 2] == '\r' && bytes[n - 3] == '\n'))
                    return Encoding.UTF8.GetString(bytes.ToArray());
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : Listener.GrowlPort;
            using (var listener = new Listener(port) { Log = Console.Out })
            {
                Console.WriteLine("Growl stand-in listening on 127.0.0.1:" + port + "; Enter stops it.");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
