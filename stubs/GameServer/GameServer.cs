// Stands in for the game's server; it is not the game's server. It answers each request with the
// reply stored for its func in a replies file, packed as the client reads it, and serves the update
// files from a folder.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using MessagePack;

public static class GameServer
{
	// The funcs the client sends with Message.SendCompress/SendAsynCompress: it reads their replies
	// as gzip'd JSON text, and every other reply as a MessagePack map.
	static readonly string[] compressed = { "entergame", "fightgetdata", "fightreset", "getnewmail" };

	// dotnet run --project stubs/GameServer -- PORT [REPLIES.json] [UPDATE-FOLDER]
	public static void Main(string[] args)
	{
		Start(int.Parse(args[0]), args.Length > 1 ? args[1] : "stubs/GameServer/replies.json", args.Length > 2 ? args[2] : "stubs/GameServer/update");
		Console.WriteLine("Game server stand-in on http://127.0.0.1:" + args[0] + "/");
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Listens on 127.0.0.1:port until the returned listener is stopped. The replies file is
	/// read at each request.</summary>
	public static HttpListener Start(int port, string repliesPath, string updateFolder)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task.Run(async () =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				try { Answer(context, repliesPath, updateFolder); }
				catch (Exception e) { Console.Error.WriteLine(e); context.Response.StatusCode = 500; }
				context.Response.Close();
			}
		});
		return listener;
	}

	// A POST carries a MessagePack map with "func"; a GET asks for a file of the update folder.
	static void Answer(HttpListenerContext context, string repliesPath, string updateFolder)
	{
		byte[] body;
		if (context.Request.HttpMethod == "POST")
		{
			MemoryStream request = new MemoryStream();
			context.Request.InputStream.CopyTo(request);
			JsonElement fields = JsonDocument.Parse(MessagePackSerializer.ConvertToJson(request.ToArray())).RootElement;
			string func = fields.GetProperty("func").GetString();
			Console.WriteLine(func);
			JsonElement replies = JsonDocument.Parse(File.ReadAllText(repliesPath), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).RootElement;
			// A reply stored as "func field=value" answers the requests whose field has that value;
			// "func" answers the others. An unknown func is answered with a non-zero error, as the
			// client's error path reads it.
			string json = "{\"error\":1}";
			foreach (JsonProperty reply in replies.EnumerateObject())
			{
				string[] key = reply.Name.Split(' ', '=');
				if (key[0] != func) continue;
				if (key.Length == 3 && fields.TryGetProperty(key[1], out JsonElement value) && value.ToString() == key[2]) { json = Echo(reply.Value, fields); break; }
				if (key.Length == 1) json = Echo(reply.Value, fields);
			}
			body = Array.IndexOf(compressed, func) >= 0 ? Gzip(Encoding.UTF8.GetBytes(json)) : MessagePackSerializer.ConvertFromJson(json);
		}
		else
		{
			string path = Path.Combine(updateFolder, context.Request.Url.AbsolutePath.TrimStart('/'));
			if (!File.Exists(path))
			{
				context.Response.StatusCode = 404;
				return;
			}
			body = File.ReadAllBytes(path);
		}
		context.Response.OutputStream.Write(body, 0, body.Length);
	}

	// A reply's top-level string "$field" stands for the request's value of that field.
	static string Echo(JsonElement reply, JsonElement fields)
	{
		if (reply.ValueKind != JsonValueKind.Object) return reply.GetRawText();
		StringBuilder json = new StringBuilder("{");
		foreach (JsonProperty p in reply.EnumerateObject())
		{
			string text = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : "";
			JsonElement value = text.StartsWith("$") && fields.TryGetProperty(text.Substring(1), out JsonElement asked) ? asked : p.Value;
			json.Append(json.Length > 1 ? "," : "").Append(JsonSerializer.Serialize(p.Name)).Append(':').Append(value.GetRawText());
		}
		return json.Append('}').ToString();
	}

	static byte[] Gzip(byte[] data)
	{
		MemoryStream output = new MemoryStream();
		using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
			gzip.Write(data, 0, data.Length);
		return output.ToArray();
	}
}
