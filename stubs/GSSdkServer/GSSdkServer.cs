// Replacement for the ad-config server that GSSdk asks for its ad sequences: a small working HTTP server for loopback.
// A POST of package and os gets that app's configuration from the apps file; an app it doesn't hold gets 404.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

public static class GSSdkServer {

	// GSSdkServer prefix [apps file], e.g. GSSdkServer http://127.0.0.1:8085/
	public static void Main(string[] args) {
		Start(args[0], args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "apps.json"));
		Console.WriteLine("GSSdkServer: listening on " + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	public static void Start(string prefix, string appsFile) {
		JsonNode apps = JsonNode.Parse(File.ReadAllText(appsFile));
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		new Thread(() => {
			while (true) {
				Answer(listener.GetContext(), apps);
			}
		}) { IsBackground = true }.Start();
	}

	private static void Answer(HttpListenerContext context, JsonNode apps) {
		NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
		string package = form["package"] ?? "";
		JsonNode config = apps[package]?[form["os"] ?? ""]?.DeepClone();
		if (config != null) {
			config["package"] = package;
			config["totalSequences"] = config["sequences"].AsArray().Count;
			byte[] body = Encoding.UTF8.GetBytes(config.ToJsonString());
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(body);
		} else {
			context.Response.StatusCode = 404;
		}
		Console.WriteLine("GSSdkServer: " + package + " " + form["os"] + " -> " + context.Response.StatusCode);
		context.Response.Close();
	}
}
