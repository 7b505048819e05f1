// Stand-in for the online high score web service, on this machine: /{code}/add/{name}/{score}/{time}
// keeps per name the better entry (higher score, then lower time) and answers OK;
// /{code}/pipe/{from}/{count} answers those rows as name|score|time, best first. Kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class LeaderboardServer
{
    /// <summary>Listens on the prefix (such as http://localhost:8787/) and serves requests in the background.</summary>
    public static HttpListener Start(string prefix)
    {
        var entries = new Dictionary<string, (int score, int time)>();
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException) { return; }
                string answer;
                lock (entries) answer = Answer(entries, context.Request.Url.AbsolutePath);
                context.Response.StatusCode = answer == null ? 404 : 200;
                byte[] body = Encoding.UTF8.GetBytes(answer ?? "Not found");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static string Answer(Dictionary<string, (int score, int time)> entries, string path)
    {
        string[] parts = path.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
        if (parts.Length == 5 && parts[1] == "add" && int.TryParse(parts[3], out int score) && int.TryParse(parts[4], out int time))
        {
            if (!entries.TryGetValue(parts[2], out var old) || score > old.score || (score == old.score && time < old.time))
                entries[parts[2]] = (score, time);
            return "OK";
        }
        if (parts.Length == 4 && parts[1] == "pipe" && int.TryParse(parts[2], out int from) && int.TryParse(parts[3], out int count))
            return string.Concat(entries.OrderByDescending(e => e.Value.score).ThenBy(e => e.Value.time)
                .Skip(from).Take(count).Select(e => e.Key + "|" + e.Value.score + "|" + e.Value.time + "\n"));
        return null;
    }

    static void Main()
    {
        string prefix = Environment.GetEnvironmentVariable("LEADERBOARD_URL") ?? "http://localhost:8787/";
        Start(prefix);
        Console.WriteLine("Leaderboard listening on " + prefix);
        Thread.Sleep(Timeout.Infinite);
    }
}
