// Stands in for the game's own server: its account API (login_and_get_data and
// force_set_user_info_sync[_basic], form posts under /api/) and the file storage that serves the
// restaurants' asset bundles (or any other file by its path, such as a picture "<user>/picture" of the
// Graph API's host when a test maps that host here). An HttpListener on 127.0.0.1 at a free port; Start
// points the hosts of the given URLs at it through EngineHost.HostMap. It keeps each user's record as the
// game sends it and answers from it in the JSON shape APIConfig reads: {"status":0,"data":{...}}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;

public sealed class GameServer : IDisposable
{
    static readonly string[] NumberFields = { "heart", "gem", "coin", "max_level", "curr_level" };
    static readonly string[] TextFields = { "type_user", "email", "birthday", "address", "last_client_info", "time_last_updated", "items", "chars", "level_star", "fullname", "avatar_url", "heart_time_bar", "upgrade_list" };
    static readonly string[] PushedFields = { "gem", "coin", "heart", "heart_time_bar", "max_level", "level_star", "items", "chars", "upgrade_list" };

    readonly HttpListener listener = new HttpListener();
    readonly string passPhrase;

    /// <summary>Each user's record by username: field name to value, as the game last sent it (lock it to read).</summary>
    public readonly Dictionary<string, Dictionary<string, string>> Users = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>Stored files by object name ("AssetsBundle/bbq") or by path; the three restaurant bundles are blank placeholders.</summary>
    public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>
    {
        ["AssetsBundle/bbq"] = new byte[4096], ["AssetsBundle/seafood"] = new byte[4096], ["AssetsBundle/steakhouse"] = new byte[4096],
    };
    /// <summary>"http://127.0.0.1:port", the value the mapped hosts point at.</summary>
    public string Address { get; }

    GameServer(string passPhrase)
    {
        this.passPhrase = passPhrase;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Address = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(Address + "/");
    }

    /// <summary>Starts serving; passPhrase is the key the client signs pushes with; each URL's host is mapped here.</summary>
    public static GameServer Start(string passPhrase, params string[] urls)
    {
        var server = new GameServer(passPhrase);
        server.listener.Start();
        Task.Run(server.Serve);
        foreach (string url in urls) EngineHost.HostMap[new Uri(url).Host] = server.Address;
        return server;
    }

    public void Dispose()
    {
        foreach (var host in EngineHost.HostMap.Where(h => h.Value == Address).Select(h => h.Key).ToList()) EngineHost.HostMap.Remove(host);
        listener.Close();
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            try { Answer(ctx); }
            catch (Exception e) { Reply(ctx, 500, Encoding.UTF8.GetBytes(e.Message)); }
        }
    }

    void Answer(HttpListenerContext ctx)
    {
        string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
        if (ctx.Request.HttpMethod == "GET")
        {
            int o = path.IndexOf("/o/", StringComparison.Ordinal);
            byte[] file = null;
            lock (Files) Files.TryGetValue(o >= 0 ? path.Substring(o + 3) : path.TrimStart('/'), out file);
            Reply(ctx, file == null ? 404 : 200, file ?? new byte[0]);
            return;
        }
        string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
        var form = body.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
            .ToDictionary(p => Decode(p[0]), p => p.Length > 1 ? Decode(p[1]) : "");
        JObject answer;
        lock (Users)
        {
            switch (path)
            {
                case "/api/login_and_get_data": answer = Login(form); break;
                case "/api/force_set_user_info_sync":
                case "/api/force_set_user_info_sync_basic": answer = Push(form); break;
                default: Reply(ctx, 404, new byte[0]); return;
            }
        }
        Reply(ctx, 200, Encoding.UTF8.GetBytes(answer.ToString()));
    }

    /// <summary>A user never pushed to is a first login; the device that logs in last is the one allowed to push.</summary>
    JObject Login(Dictionary<string, string> form)
    {
        string user = form["username"];
        if (!Users.TryGetValue(user, out var record)) Users[user] = record = new Dictionary<string, string>();
        bool first = !record.ContainsKey("coin");
        record["fullname"] = form["fullname"];
        record["avatar_url"] = form["avatar_url"];
        record["login_device"] = form["device_id"];
        return Ok(first ? new JObject { ["is_first_login"] = 1 } : Data(record));
    }

    JObject Push(Dictionary<string, string> form)
    {
        if (!Users.TryGetValue(form["username"], out var record)) return Refuse(1, "Not logged in");
        string sign = Md5(form["username"] + form["gem"] + form["coin"] + form["heart"] + passPhrase);
        if (form["sign"] != sign) return Refuse(1, "Wrong sign");
        if (record["login_device"] != form["device_id"]) return Refuse(2, "Another device has logged in");
        foreach (string field in PushedFields) if (form.TryGetValue(field, out string value)) record[field] = value;
        record["last_client_info"] = form["os"] + " " + form["device_id"];
        record["time_last_updated"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        return Ok(Data(record));
    }

    static JObject Data(Dictionary<string, string> record)
    {
        var data = new JObject { ["is_first_login"] = 0 };
        foreach (string f in NumberFields.Concat(TextFields)) data[f] = record.TryGetValue(f, out string v) ? v : NumberFields.Contains(f) ? "0" : "";
        return data;
    }

    static JObject Ok(JObject data) => new JObject { ["status"] = 0, ["data"] = data };
    static JObject Refuse(int status, string message) => new JObject { ["status"] = status, ["message"] = message };
    static string Decode(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));
    static string Md5(string s) => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));

    static void Reply(HttpListenerContext ctx, int code, byte[] body)
    {
        ctx.Response.StatusCode = code;
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
        ctx.Response.Close();
    }
}
