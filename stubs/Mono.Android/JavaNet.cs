// Stand-ins, on the Java side of this VM, for java.net.HttpURLConnection (with HttpsURLConnection's setSSLSocketFactory),
// javax.net.ssl.SSLSocketFactory and java.util.concurrent.ExecutorService: thin layers over .NET's HttpClient and
// thread pool, with only the members that the Java classes here call. A java.io.OutputStream is a .NET Stream.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Security;
using System.Threading;

namespace java.net {

	// One request, sent when its response code is first asked for.
	public class HttpURLConnection {
		readonly HttpRequestMessage request;
		readonly MemoryStream output = new ();
		int connectTimeout, readTimeout;
		javax.net.ssl.SSLSocketFactory sslSocketFactory = javax.net.ssl.SSLSocketFactory.getDefault ();
		HttpResponseMessage response;
		byte [] body;

		public HttpURLConnection (string url) => request = new HttpRequestMessage (HttpMethod.Get, url);

		public void setRequestMethod (string method) => request.Method = new HttpMethod (method);
		public void setRequestProperty (string key, string value) => request.Headers.TryAddWithoutValidation (key, value);
		public void setConnectTimeout (int timeout) => connectTimeout = timeout;
		public void setReadTimeout (int timeout) => readTimeout = timeout;
		public void setSSLSocketFactory (javax.net.ssl.SSLSocketFactory factory) => sslSocketFactory = factory;
		public Stream getOutputStream () => output;

		public int getResponseCode ()
		{
			if (response == null) {
				var handler = new SocketsHttpHandler { SslOptions = sslSocketFactory.options };
				if (connectTimeout > 0)
					handler.ConnectTimeout = TimeSpan.FromMilliseconds (connectTimeout);
				// The read timeout bounds the whole exchange, after the time that the connect timeout allows.
				using var client = new HttpClient (handler) {
					Timeout = readTimeout > 0 ? TimeSpan.FromMilliseconds (connectTimeout + readTimeout) : Timeout.InfiniteTimeSpan,
				};
				if (request.Method != HttpMethod.Get)
					request.Content = new ByteArrayContent (output.ToArray ());
				response = client.Send (request);
				body = response.Content.ReadAsByteArrayAsync ().Result;
			}
			return (int) response.StatusCode;
		}

		public Stream getInputStream () => getResponseCode () < 400 ? new MemoryStream (body) : throw new IOException ($"Server returned HTTP response code: {getResponseCode ()} for URL: {request.RequestUri}");
		public Stream getErrorStream () => getResponseCode () >= 400 ? new MemoryStream (body) : null;
	}
}

namespace javax.net.ssl {

	// The platform's default factory: .NET's own certificate validation.
	public class SSLSocketFactory {
		static readonly SSLSocketFactory default_factory = new ();
		internal readonly SslClientAuthenticationOptions options = new ();

		public static SSLSocketFactory getDefault () => default_factory;
	}
}

namespace java.util.concurrent {

	// Runs each task on .NET's thread pool; as with submit's Future, what a task throws stays with the task.
	public class ExecutorService {
		public void submit (Action task) => ThreadPool.QueueUserWorkItem (_ => {
			try {
				task ();
			} catch (Exception) {
			}
		});
	}
}
