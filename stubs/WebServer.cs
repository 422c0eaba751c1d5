// A stand-in for the drone platform's web server: serves the files of server/ by path on a loopback
// address; the query string is not read.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

public static class WebServer
{
    static HttpListener listener;

    // Starts once a process, on the address that DroneSettings points at (it ends with "/").
    public static void Start(string address)
    {
        if (listener != null) return;
        listener = new HttpListener();
        listener.Prefixes.Add(address);
        listener.Start();
        Task.Run(async () => { while (true) Serve(await listener.GetContextAsync()); });
    }

    static void Serve(HttpListenerContext context)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "server", context.Request.Url.AbsolutePath.Trim('/'));
        if (File.Exists(file)) context.Response.OutputStream.Write(File.ReadAllBytes(file));
        else context.Response.StatusCode = 404;
        context.Response.Close();
    }
}
