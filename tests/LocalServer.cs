/*
 * Runs a loopback HTTP stub that answers every connection with an empty 200 and publishes its
 * address in WWW_REDIRECT for as long as the instance lives.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

/// <summary>Answers every GET on 127.0.0.1 with 200, and points WWW_REDIRECT at itself while it lives.</summary>
sealed class LocalServer : IDisposable
{
    /// <summary>
    /// Port 0 lets the OS pick a free port, which is read back after Start.
    /// </summary>
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

    public LocalServer()
    {
        listener.Start();
        Environment.SetEnvironmentVariable("WWW_REDIRECT", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            using var client = await listener.AcceptTcpClientAsync();
            var stream = client.GetStream();
            // Only the first chunk of the request is read, and its contents are ignored.
            await stream.ReadAsync(new byte[4096]);
            await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
        }
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("WWW_REDIRECT", null);
        listener.Stop();
    }
}
