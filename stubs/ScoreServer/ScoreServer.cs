// Stand-in for the game's score server, not the server itself: it listens on a loopback port, takes the
// form POST of game, playerName and score on /data/data.php, keeps each score in memory and answers with
// a line made from what it kept: how many scores it holds for that game and the best of them.
// Start: dotnet run --project stubs/ScoreServer -- PORT   (the game reaches it through HTTP_PROXY).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class ScoreServer
{
    readonly TcpListener listener;
    public readonly List<(string game, string playerName, int score)> Scores = new List<(string, string, int)>();
    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    public ScoreServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public static void Main(string[] args)
    {
        var server = new ScoreServer(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.WriteLine($"score server on 127.0.0.1:{server.Port}");
        Thread.Sleep(Timeout.Infinite);
    }

    void Serve()
    {
        while (true)
        {
            using var client = listener.AcceptTcpClient();
            try { Handle(client.GetStream()); }
            catch (IOException) { }
        }
    }

    void Handle(NetworkStream stream)
    {
        var head = new StringBuilder();
        while (!head.ToString().EndsWith("\r\n\r\n"))
        {
            int b = stream.ReadByte();
            if (b < 0) return;
            head.Append((char)b);
        }
        var lines = head.ToString().Split("\r\n");
        var request = lines[0].Split(' ');
        int length = lines.Where(l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)).Select(l => int.Parse(l.Substring(15).Trim())).FirstOrDefault();
        var body = new byte[length];
        for (int read = 0; read < length;) read += stream.Read(body, read, length - read);
        // A request through a proxy names the whole address; the path is what counts.
        string path = request[1].StartsWith("http") ? new Uri(request[1]).AbsolutePath : request[1];
        if (request[0] != "POST" || path != "/data/data.php")
        {
            Reply(stream, "404 Not Found", "no such page");
            return;
        }
        var form = Encoding.ASCII.GetString(body).Split('&', StringSplitOptions.RemoveEmptyEntries)
            .Select(p => p.Split('=', 2)).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
        if (!form.TryGetValue("game", out var game) || !form.TryGetValue("score", out var text) || !int.TryParse(text, out var score))
        {
            Reply(stream, "400 Bad Request", "game and score wanted");
            return;
        }
        string answer;
        lock (Scores)
        {
            Scores.Add((game, form.GetValueOrDefault("playerName", ""), score));
            var kept = Scores.Where(s => s.game == game).ToList();
            answer = $"{kept.Count} scores for {game}, best {kept.Max(s => s.score)}";
        }
        Console.WriteLine($"received game={game} playerName={form.GetValueOrDefault("playerName", "")} score={score}");
        Reply(stream, "200 OK", answer);
    }

    static void Reply(Stream stream, string status, string text)
    {
        var body = Encoding.UTF8.GetBytes(text);
        var head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
        stream.Write(head);
        stream.Write(body);
    }
}
