// Stands in for the game's rank server, on 127.0.0.1: the calls HttpData and PlayerServerData make.
// GET <base>/GetUid?uuid=&uname=       gives a device its id (the same id again for the same uuid), keeps the name: {"uid":n}
// GET <base>/Update?uid=&score=&star=  keeps the player's top score and stars: {"rank":n,"rank_star":m}
// GET <base>/RankList, <base>/StarList the stored players, best first: [{"uid","uname","score"|"star","rank"}]
// Players are kept in memory. Port: the first argument, else RANK_SERVER_PORT, else 5080.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class RankServer
{
	class Player
	{
		public int uid;
		public string uuid;
		public string uname = "";
		public int score;
		public int star;
	}

	readonly List<Player> players = new List<Player>();
	HttpListener listener;
	Thread thread;

	public static int Main(string[] args)
	{
		string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("RANK_SERVER_PORT") ?? "5080";
		var server = new RankServer();
		server.Start(int.Parse(port));
		Console.WriteLine("Rank server stand-in on http://127.0.0.1:" + port + "/Home/Index (Ctrl+C stops it)");
		var stop = new ManualResetEvent(false);
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
		stop.WaitOne();
		server.Stop();
		return 0;
	}

	public void Start(int port)
	{
		listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		thread = new Thread(Serve) { IsBackground = true };
		thread.Start();
	}

	public void Stop()
	{
		listener.Close();
		thread.Join();
	}

	void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			int status = 200;
			string body;
			try
			{
				string path = context.Request.Url.AbsolutePath;
				string raw = context.Request.RawUrl;
				NameValueCollection query = HttpUtility.ParseQueryString(raw.Contains("?") ? raw.Substring(raw.IndexOf('?') + 1) : "");
				lock (players) body = Answer(path.Substring(path.LastIndexOf('/') + 1), query);
				if (body == null) { status = 404; body = "{}"; }
			}
			catch (Exception e)
			{
				status = 400;
				body = JsonSerializer.Serialize(new Dictionary<string, string> { { "error", e.Message } });
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	string Answer(string call, NameValueCollection query)
	{
		switch (call)
		{
			case "GetUid":
			{
				Player p = players.Find(x => x.uuid == query["uuid"]);
				if (p == null)
				{
					p = new Player { uid = 1, uuid = query["uuid"] };
					foreach (Player x in players) p.uid = Math.Max(p.uid, x.uid + 1);
					players.Add(p);
				}
				if (query["uname"] != null) p.uname = query["uname"];
				return Json(new Dictionary<string, object> { { "uid", p.uid } });
			}
			case "Update":
			{
				int uid = int.Parse(query["uid"]);
				Player p = players.Find(x => x.uid == uid);
				if (p == null)
				{
					p = new Player { uid = uid };
					players.Add(p);
				}
				p.score = Math.Max(p.score, int.Parse(query["score"]));
				p.star = int.Parse(query["star"]);
				return Json(new Dictionary<string, object> {
					{ "rank", Ranked(true).IndexOf(p) + 1 },
					{ "rank_star", Ranked(false).IndexOf(p) + 1 } });
			}
			case "RankList":
			case "StarList":
			{
				bool byScore = call == "RankList";
				List<Player> ranked = Ranked(byScore);
				var list = new List<Dictionary<string, object>>();
				for (int i = 0; i < ranked.Count; i++)
					list.Add(new Dictionary<string, object> {
						{ "uid", ranked[i].uid }, { "uname", ranked[i].uname },
						{ byScore ? "score" : "star", byScore ? ranked[i].score : ranked[i].star }, { "rank", i + 1 } });
				return Json(list);
			}
		}
		return null;
	}

	// Best first; equal ones by uid.
	List<Player> Ranked(bool byScore)
	{
		Func<Player, int> value = p => byScore ? p.score : p.star;
		var ranked = new List<Player>(players);
		ranked.Sort((a, b) => value(a) != value(b) ? value(b).CompareTo(value(a)) : a.uid.CompareTo(b.uid));
		return ranked;
	}

	static string Json(object value)
	{
		return JsonSerializer.Serialize(value, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
	}
}
