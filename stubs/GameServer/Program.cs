// Stand-in for the game's server (http://games.example/NewGame/*.php), for local tests only; it is
// not the real server. A small HTTP/1.1 server on 127.0.0.1 that keeps the ranking in memory.
// Usage: GameServer [--port N] [--version X]   (port 0 picks a free port; the first stdout line is
// "listening on 127.0.0.1:<port>"). Requests may use origin-form or proxy (absolute) form.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

static class Program
{
    class Player { public string Name = ""; public long Lv, Reincarnation, MaxStage, EnemyCount, PlayTime, Gold, WorldStone, Diamond, Seq; }

    static readonly object Gate = new object();
    /// <summary>
    /// Players are kept only in this dictionary in memory, so every registered player and score is
    /// gone when the process stops.
    /// </summary>
    static readonly Dictionary<string, Player> Players = new Dictionary<string, Player>();
    static long nextSeq;
    static string latestVersion = "1.0.0";
    const int MaxRows = 100;                       // rows listed by GetRanking; own rank is given even beyond it

    static int Main(string[] args)
    {
        int port = 8765;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[++i], out port) && port >= 0 && port <= 65535) continue;
            if (args[i] == "--version" && i + 1 < args.Length) { latestVersion = args[++i]; continue; }
            Console.Error.WriteLine("usage: GameServer [--port N (0 = any free port, default 8765)] [--version X (default 1.0.0)]");
            return 2;
        }
        Version unused;
        if (!Version.TryParse(latestVersion, out unused))   // Gm.cs does new Version(latest) and would throw
            Console.Error.WriteLine("warning: the game cannot parse version '" + latestVersion + "' with System.Version");
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Console.Out.Flush();
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Task.Run(() => Serve(client));
        }
    }

    /// <summary>
    /// Each connection is served for one request and then closed: the reply carries Connection:
    /// close and the send side is shut. A plain HTTP/1.1 connection stays open for further requests
    /// by default.
    /// </summary>
    static void Serve(TcpClient client)
    {
        using (client)
        try
        {
            client.ReceiveTimeout = client.SendTimeout = 10000;
            NetworkStream net = client.GetStream();
            var input = new BufferedStream(net);
            string requestLine = ReadLine(input), line;
            if (string.IsNullOrEmpty(requestLine)) return;
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            while (!string.IsNullOrEmpty(line = ReadLine(input)))
            {
                int c = line.IndexOf(':');
                if (c > 0) headers[line.Substring(0, c).Trim()] = line.Substring(c + 1).Trim();
            }
            string[] parts = requestLine.Split(' ');
            string value;
            int length = 0;
            if (line == null || parts.Length != 3 || (headers.TryGetValue("Content-Length", out value) && (!int.TryParse(value, out length) || length < 0 || length > (1 << 20))))
            { Send(net, 400, "Bad Request", "bad request"); return; }
            if (headers.TryGetValue("Expect", out value) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            { byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"); net.Write(cont, 0, cont.Length); }
            // The body is sized only by Content-Length. A chunked body, which HTTP/1.1 servers
            // accept, comes through here as length 0, so its fields are not read.
            var body = new byte[length];
            for (int read = 0, n; read < length; read += n)
                if ((n = input.Read(body, read, length - read)) <= 0) return;

            string method = parts[0], target = parts[1], path = target, query = "";
            Uri uri;
            if (!target.StartsWith("/") && Uri.TryCreate(target, UriKind.Absolute, out uri)) { path = uri.AbsolutePath; query = uri.Query.TrimStart('?'); }
            else if (target.IndexOf('?') >= 0) { path = target.Substring(0, target.IndexOf('?')); query = target.Substring(target.IndexOf('?') + 1); }

            var fields = new Dictionary<string, string>();
            ParseUrlEncoded(query, fields);
            string type = headers.TryGetValue("Content-Type", out value) ? value : "";
            if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase)) ParseMultipart(body, type, fields);
            else ParseUrlEncoded(Encoding.UTF8.GetString(body), fields);

            string reply = null;
            if (method != "GET" && method != "POST") { Send(net, 405, "Method Not Allowed", "method not allowed"); }
            else if (path == "/NewGame/ConfirmNetwork.php") reply = "0," + latestVersion;
            else if (path == "/NewGame/SetRanking.php") reply = SetRanking(fields);
            else if (path == "/NewGame/GetRanking.php") reply = GetRanking(fields);
            else Send(net, 404, "Not Found", "not found");
            if (reply != null) Send(net, 200, "OK", reply);
            Console.Error.WriteLine(method + " " + path + " -> " + (reply ?? "error"));
            client.Client.Shutdown(SocketShutdown.Send);
        }
        catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
    }

    static string SetRanking(Dictionary<string, string> f)
    {
        string id;
        if (!f.TryGetValue("GAMEID", out id) || id.Length == 0) return "1";
        lock (Gate)
        {
            Player p;
            if (!Players.TryGetValue(id, out p)) Players[id] = p = new Player { Seq = nextSeq++ };
            string name;
            if (f.TryGetValue("NAME", out name)) p.Name = name.Replace(',', '，').Replace(';', '；');  // keep the reply format intact
            p.Lv = Num(f, "LV", p.Lv); p.Reincarnation = Num(f, "REINCARNATION", p.Reincarnation);
            p.MaxStage = Num(f, "MAXSTAGENO", p.MaxStage); p.EnemyCount = Num(f, "ENEMYCOUNT", p.EnemyCount);
            p.PlayTime = Num(f, "PLAYTIME", p.PlayTime); p.Gold = Num(f, "GOLD", p.Gold);
            p.WorldStone = Num(f, "WORLDSTONE", p.WorldStone); p.Diamond = Num(f, "DIAMOND", p.Diamond);
        }
        return "0";
    }

    // "0;<own rank>,<own name>;<row>;...;" with rows "name,lv,reincarnation,enemyCount,maxStage,playTime".
    // Ties keep the order of first registration, so the own rank always matches the row position.
    // An unknown GAMEID gets "0," (rank 0, empty name), which RankingWindow parses and highlights nothing for.
    static string GetRanking(Dictionary<string, string> f)
    {
        string id, rt;
        int type;
        if (!f.TryGetValue("RANKTYPE", out rt) || !int.TryParse(rt, out type) || type < 0 || type > 3) return "1";
        f.TryGetValue("GAMEID", out id);
        Func<Player, long> key = type == 0 ? (p => p.EnemyCount) : type == 1 ? (p => p.Reincarnation) : type == 2 ? (p => p.Lv) : (Func<Player, long>)(p => p.MaxStage);
        var sb = new StringBuilder("0;");
        lock (Gate)
        {
            var list = Players.OrderByDescending(kv => key(kv.Value)).ThenBy(kv => kv.Value.Seq).ToList();
            int own = list.FindIndex(kv => kv.Key == id);
            sb.Append(own + 1).Append(',').Append(own < 0 ? "" : list[own].Value.Name).Append(';');
            foreach (Player p in list.Take(MaxRows).Select(kv => kv.Value))
                sb.Append(string.Join(",", p.Name, p.Lv, p.Reincarnation, p.EnemyCount, p.MaxStage, p.PlayTime)).Append(';');
        }
        return sb.ToString();
    }

    static long Num(Dictionary<string, string> f, string key, long old)
    {
        string s; long v;
        return f.TryGetValue(key, out s) && long.TryParse(s.Trim(), out v) ? v : old;
    }

    static void ParseUrlEncoded(string s, Dictionary<string, string> f)
    {
        foreach (string pair in s.Split('&'))
        {
            if (pair.Length == 0) continue;
            int e = pair.IndexOf('=');
            f[WebUtility.UrlDecode(e < 0 ? pair : pair.Substring(0, e))] = e < 0 ? "" : WebUtility.UrlDecode(pair.Substring(e + 1));
        }
    }

    static void ParseMultipart(byte[] body, string contentType, Dictionary<string, string> f)
    {
        Match b = Regex.Match(contentType, "boundary=\"?([^\";]+)\"?");
        if (!b.Success) return;
        foreach (string part in Encoding.UTF8.GetString(body).Split(new[] { "--" + b.Groups[1].Value }, StringSplitOptions.None))
        {
            int h = part.IndexOf("\r\n\r\n");
            Match n = h < 0 ? Match.Empty : Regex.Match(part.Substring(0, h), "\\bname=\"([^\"]*)\"");
            if (!n.Success) continue;
            string v = part.Substring(h + 4);
            f[n.Groups[1].Value] = v.EndsWith("\r\n") ? v.Substring(0, v.Length - 2) : v;
        }
    }

    static string ReadLine(Stream s)
    {
        var bytes = new List<byte>();
        for (int c; (c = s.ReadByte()) != '\n'; bytes.Add((byte)c))
            if (c < 0 || bytes.Count > 16384) return null;
        return Encoding.UTF8.GetString(bytes.ToArray()).TrimEnd('\r');
    }

    static void Send(Stream s, int code, string reason, string text)
    {
        byte[] body = Encoding.UTF8.GetBytes(text);
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + code + " " + reason + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
            + body.Length + "\r\nConnection: close\r\n\r\n");
        s.Write(head, 0, head.Length);
        s.Write(body, 0, body.Length);
        s.Flush();
    }
}
