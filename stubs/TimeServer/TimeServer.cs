// Stand-in for the internet time service that ServerTime.TimeManager asks: a small HTTP/1.1
// server on 127.0.0.1 (port picked by the system at Start) on a background thread.
// Every GET is answered "200 OK", Content-Type text/plain, with a body of just the current UTC
// time in the format "yyyy-MM-dd HH:mm:ss" (invariant culture, 24-hour clock, no newline),
// e.g. "2024-05-01 13:45:07". Other methods get "405 Method Not Allowed".
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TimeServer
{
    public static class TimeServerHost
    {
        static readonly object gate = new object();
        static TcpListener listener;
        static string url;

        /// <summary>Starts the server once; returns its URL, e.g. http://127.0.0.1:PORT/</summary>
        public static string Start()
        {
            lock (gate)
            {
                if (listener != null)
                    return url;
                listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
                TcpListener running = listener;
                new Thread(() => Serve(running)) { IsBackground = true, Name = "TimeServer" }.Start();
                return url;
            }
        }

        public static void Stop()
        {
            lock (gate)
            {
                if (listener == null)
                    return;
                listener.Stop();
                listener = null;
                url = null;
            }
        }

        static void Serve(TcpListener running)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = running.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    return; // stopped
                }
                using (client)
                {
                    client.ReceiveTimeout = 5000;
                    try
                    {
                        Answer(client.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        static void Answer(NetworkStream stream)
        {
            string head = "";
            byte[] buffer = new byte[1024];
            while (!head.Contains("\r\n\r\n"))
            {
                int n = stream.Read(buffer, 0, buffer.Length);
                if (n == 0)
                    return;
                head += Encoding.ASCII.GetString(buffer, 0, n);
            }
            bool get = head.StartsWith("GET ");
            string body = get ? DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : "only GET";
            byte[] bodyBytes = Encoding.ASCII.GetBytes(body);
            string response = "HTTP/1.1 " + (get ? "200 OK" : "405 Method Not Allowed") + "\r\n"
                + "Content-Type: text/plain; charset=utf-8\r\n"
                + "Content-Length: " + bodyBytes.Length + "\r\n"
                + "Connection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(response);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(bodyBytes, 0, bodyBytes.Length);
        }
    }
}
