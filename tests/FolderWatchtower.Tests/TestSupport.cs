/*
 * Provides test helpers and a loopback SMTP sink, and the assembly attribute runs tests one at a
 * time. TestSupport sets the English texts in its static constructor, makes unique temp folders,
 * shows controls in a form, and polls conditions while pumping the Windows Forms queue. SmtpSink
 * listens on a port chosen by the operating system and serves each connection on its own task. It
 * answers commands with success codes and parses each DATA body into Received.
 */
using System.Diagnostics;
using MimeKit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FolderWatchtower.Tests;

/// <summary>
/// Shared by the tests: the English texts, a fresh folder, a visible host form, and waiting while
/// the Windows Forms queue is pumped.
/// </summary>
internal static class TestSupport
{
    /// <summary>
    /// Runs before any member of TestSupport is first used, which is why calling the empty Init is
    /// enough to set the language.
    /// </summary>
    static TestSupport() => GlobalVariables.GVlang = new Lang("ENG");

    public static void Init() { }

    public static string NewFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), "fwt-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static void ResetLog()
    {
        if (File.Exists(AppPaths.LogFile)) File.Delete(AppPaths.LogFile);
    }

    public static Form Host(Control control)
    {
        var form = new Form { ClientSize = control.Size };
        form.Controls.Add(control);
        form.Show();
        return form;
    }

    /// <summary>
    /// Pages await on the Windows Forms context, so the queue is pumped until the task ends.
    /// </summary>
    public static void Complete(Task task)
    {
        // Fails the test if the task is not done within the default 15 seconds; GetResult then
        // rethrows any exception from the task.
        Assert.True(WaitFor(() => task.IsCompleted));
        task.GetAwaiter().GetResult();
    }

    public static bool WaitFor(Func<bool> condition, int timeoutMs = 15000)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            // Returns false rather than throwing; a condition already true returns true at once
            // without pumping.
            if (watch.ElapsedMilliseconds > timeoutMs) return false;
            // DoEvents runs queued messages, so continuations posted to the UI context can run on
            // this thread.
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

}

/// <summary>
/// A minimal SMTP server on 127.0.0.1 that accepts every mail and keeps it parsed.
/// </summary>
internal sealed class SmtpSink : IDisposable
{
    /// <summary>
    /// Port 0 lets the operating system pick a free port, which Port reads back after Start.
    /// </summary>
    private readonly System.Net.Sockets.TcpListener _listener = new(System.Net.IPAddress.Loopback, 0);
    public List<MimeMessage> Received { get; } = new();
    public int Port => ((System.Net.IPEndPoint)_listener.LocalEndpoint).Port;

    public SmtpSink()
    {
        _listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                System.Net.Sockets.TcpClient client;
                // Stop in Dispose makes the pending accept throw, which ends the loop.
                try { client = await _listener.AcceptTcpClientAsync(); } catch { return; }
                _ = Task.Run(() => Serve(client));
            }
        });
    }

    private void Serve(System.Net.Sockets.TcpClient client)
    {
        using var _ = client;
        var stream = client.GetStream();
        var reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        var writer = new StreamWriter(stream) { NewLine = "\r\n", AutoFlush = true };
        writer.WriteLine("220 sink");
        while (reader.ReadLine() is { } line)
        {
            var verb = line.Split(' ')[0].ToUpperInvariant();
            if (verb == "QUIT") { writer.WriteLine("221 bye"); return; }
            if (verb != "DATA") { writer.WriteLine("250 ok"); continue; }
            writer.WriteLine("354 go");
            var data = new System.Text.StringBuilder();
            while (reader.ReadLine() is { } dataLine && dataLine != ".")
                data.Append(dataLine.StartsWith(".") ? dataLine.Substring(1) : dataLine).Append("\r\n");
            // Connections are served on pool threads, so additions are made under a lock.
            lock (Received)
                Received.Add(MimeMessage.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(data.ToString()))));
            writer.WriteLine("250 queued");
        }
    }

    public void Dispose() => _listener.Stop();
}
