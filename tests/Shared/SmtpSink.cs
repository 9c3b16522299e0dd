/*
 * Runs a minimal SMTP server for tests on a background thread. The constructor binds and starts
 * listening, Serve answers clients one after another with fixed replies, and every received line
 * is queued in Lines for assertions. Dispose stops the listener, which ends the serving loop.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.Shared
{
    /// <summary>
    /// Local SMTP listener on 127.0.0.1: accepts every recipient except those containing "bad",
    /// offers no STARTTLS, records commands and message data.
    /// </summary>
    sealed class SmtpSink : IDisposable
    {
        /// <summary>
        /// Port 0 makes the OS choose a free port, and Port reads it from the bound endpoint once
        /// started.
        /// </summary>
        readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public SmtpSink()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                while (true)
                    using (var client = _listener.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream()))
                    using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        writer.WriteLine("220 sink");
                        bool data = false;
                        for (string line; (line = reader.ReadLine()) != null;)
                        {
                            Lines.Enqueue(line);
                            string reply = "250 ok";
                            // Inside DATA, body lines get no reply; only the lone "." ends the
                            // message and is answered with 250.
                            if (data) { if (line != ".") continue; data = false; }
                            else if (line.StartsWith("DATA")) { reply = "354 go"; data = true; }
                            else if (line.StartsWith("RCPT") && line.Contains("bad")) reply = "550 unknown";
                            else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                            writer.WriteLine(reply);
                        }
                    }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Stopping the listener makes the pending AcceptTcpClient throw, and the catch in Serve
        /// then ends the thread.
        /// </summary>
        public void Dispose() => _listener.Stop();
    }
}
