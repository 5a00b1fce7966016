/*
 * Serves a set HTTP answer on port 80 of a given address. A background thread accepts one
 * connection at a time and reads the request line's path. It skips the headers up to the blank
 * line, logs the path in Requests, and replies with the body set for that path, or a 404 with an
 * empty body. Set may be called while serving, because Answers and Requests are only touched under
 * a lock on the instance. Dispose stops the listener; the accept call then throws, the catch ends
 * the thread, and later requests to the address fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmartDistiller.Tests
{
    /// <summary>
    /// Контроллер для тестов на порту 80 loopback-адреса: отвечает по путям из Answers, иначе 404.
    /// </summary>
    public class FakeController : IDisposable
    {
        readonly TcpListener listener;
        public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
        // Запрошенные пути по порядку
        public readonly List<string> Requests = new List<string>();

        public FakeController(string ip)
        {
            listener = new TcpListener(IPAddress.Parse(ip), 80);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        StreamReader reader = new StreamReader(stream);
                        // The path is the second word of a request line such as "GET /sensors
                        // HTTP/1.1".
                        string path = reader.ReadLine().Split(' ')[1];
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        string body;
                        lock (this)
                        {
                            Requests.Add(path);
                            Answers.TryGetValue(path, out body);
                        }
                        byte[] data = Encoding.UTF8.GetBytes(body ?? "");
                        // Content-Length and Connection: close tell the client where the reply
                        // ends, since the socket is closed after each one.
                        byte[] head = Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK")
                            + "\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(data, 0, data.Length);
                    }
                }
            }
            catch { }
        }

        public void Set(string path, string body)
        {
            lock (this) Answers[path] = body;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
