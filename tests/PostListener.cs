using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

/// <summary>Takes the bodies of the requests sent to a free port of 127.0.0.1.</summary>
sealed class PostListener : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public readonly string Uri;

    public PostListener()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Uri = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        listener.Prefixes.Add(Uri);
        listener.Start();
    }

    public Task<string[]> Receive(int count) => Task.Run(() =>
    {
        var bodies = new string[count];
        for (int i = 0; i < count; i++)
        {
            HttpListenerContext context = listener.GetContext();
            bodies[i] = new StreamReader(context.Request.InputStream).ReadToEnd();
            context.Response.Close();
        }
        return bodies;
    });

    public void Dispose() => listener.Close();
}
