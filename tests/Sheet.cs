/*
 * Runs a minimal HTTP server on the loopback interface for tests. A background thread accepts one
 * connection at a time and reads the request path. It passes that path to the `answer` callback
 * and writes back a 200 with the body, or a 404 when the callback returns null, then closes the
 * connection.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// A sheet server on 127.0.0.1: answer gives the body for a request's path, or null for a 404.
/// </summary>
public sealed class Sheet : IDisposable
{
    /// <summary>
    /// Port 0 makes the operating system choose a free port.
    /// </summary>
    private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

    public readonly string address;

    public Sheet(Func<string, string> answer)
    {
        _listener.Start();
        // The port is only known after `Start`, so the address is built here.
        address = "http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;
        new Thread(() =>
        {
            // `Dispose` stops the listener, which makes `AcceptTcpClient` throw a
            // `SocketException`; catching it is what ends the loop and the thread.
            try
            {
                while (true)
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        StreamReader reader = new StreamReader(stream);
                        // In a request line like `GET /x HTTP/1.1`, the second space-separated
                        // part is the path.
                        string body = answer(reader.ReadLine().Split(' ')[1]);
                        // Reads and drops the headers, which end at the blank line.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        byte[] content = Encoding.UTF8.GetBytes(body ?? "");
                        // `Content-Length` counts UTF-8 bytes, and `Connection: close` means each
                        // connection serves only one request.
                        string head = "HTTP/1.1 " + (body == null ? "404 Not Found" : "200 OK") + "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
                        stream.Write(Encoding.ASCII.GetBytes(head));
                        stream.Write(content);
                    }
                }
            }
            catch (SocketException)
            {
            }
        }) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        _listener.Stop();
    }
}
