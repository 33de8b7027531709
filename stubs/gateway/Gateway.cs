// Stand-in for the Braintree gateway: an HTTP server on 127.0.0.1, at the port it is given (0: a free one), that answers
// each request with what it received as JSON (method, path, userAgent, body). A request asks for an error with
// ?status=N and for a late answer with ?delay=MILLISECONDS.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

public sealed class Gateway : IDisposable {
	readonly HttpListener listener = new ();

	public Gateway (int port = 0)
	{
		if (port == 0) {
			var free = new TcpListener (IPAddress.Loopback, 0);
			free.Start ();
			port = ((IPEndPoint) free.LocalEndpoint).Port;
			free.Stop ();
		}
		BaseUrl = $"http://127.0.0.1:{port}";
		listener.Prefixes.Add (BaseUrl + "/");
		listener.Start ();
		Task.Run (Serve);
	}

	public string BaseUrl { get; }

	async Task Serve ()
	{
		while (listener.IsListening) {
			try {
				var context = await listener.GetContextAsync ();
				_ = Task.Run (() => Answer (context));
			} catch (Exception) when (!listener.IsListening) {
			}
		}
	}

	static async Task Answer (HttpListenerContext context)
	{
		var request = context.Request;
		var body = await new StreamReader (request.InputStream).ReadToEndAsync ();
		if (int.TryParse (request.QueryString ["delay"], out var delay))
			await Task.Delay (delay);
		var answer = Encoding.UTF8.GetBytes (JsonSerializer.Serialize (new {
			method = request.HttpMethod, path = request.Url.PathAndQuery, userAgent = request.UserAgent, body,
		}, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
		context.Response.StatusCode = int.TryParse (request.QueryString ["status"], out var status) ? status : 200;
		context.Response.ContentType = "application/json";
		try {
			await context.Response.OutputStream.WriteAsync (answer);
			context.Response.Close ();
		} catch (Exception) {
			// the client gave up waiting
		}
	}

	public void Dispose () => listener.Close ();
}
