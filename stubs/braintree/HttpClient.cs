// Stand-in for the Braintree Android SDK's Java classes com.braintreepayments.api.internal.HttpClient and
// com.braintreepayments.api.interfaces.HttpResponseCallback, written from the binding's calls. HttpClient's calls to its
// own init, parseResponse, writeOutputStream and post, and to the callback, go through the VM's dispatch (Jvm.Invoke),
// so that a C# override or implementation is the one that runs. A callback is any Java object, as a C# peer's is.
using System;
using System.IO;
using System.Text;
using Android.Runtime;
using java.net;
using java.util.concurrent;
using javax.net.ssl;

namespace com.braintreepayments.api.interfaces {

	public interface HttpResponseCallback {
		void success (string responseBody);
		void failure (Exception exception);
	}
}

namespace com.braintreepayments.api.@internal {

	public class HttpClient {
		const string INIT = "(Ljava/lang/String;)Ljava/net/HttpURLConnection;";
		const string PARSE_RESPONSE = "(Ljava/net/HttpURLConnection;)Ljava/lang/String;";

		protected string mBaseUrl = "";
		protected ExecutorService mThreadPool = new ExecutorService ();
		string mUserAgent;
		int mConnectTimeout, mReadTimeout;
		SSLSocketFactory mSSLSocketFactory = SSLSocketFactory.getDefault ();

		public HttpClient setBaseUrl (string baseUrl)
		{
			mBaseUrl = baseUrl ?? "";
			return this;
		}

		public HttpClient setUserAgent (string userAgent)
		{
			mUserAgent = userAgent;
			return this;
		}

		public HttpClient setConnectTimeout (int timeout)
		{
			mConnectTimeout = timeout;
			return this;
		}

		public HttpClient setReadTimeout (int timeout)
		{
			mReadTimeout = timeout;
			return this;
		}

		public HttpClient setSSLSocketFactory (SSLSocketFactory sslSocketFactory)
		{
			mSSLSocketFactory = sslSocketFactory;
			return this;
		}

		public void get (string path, object callback) => mThreadPool.submit (() => Respond (callback, () => {
			var connection = (HttpURLConnection) Jvm.Invoke (this, "init", INIT, path);
			connection.setRequestMethod ("GET");
			return Jvm.Invoke (this, "parseResponse", PARSE_RESPONSE, connection);
		}));

		public void post (string path, string data, object callback) =>
			mThreadPool.submit (() => Respond (callback, () => Jvm.Invoke (this, "post", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", path, data)));

		public string post (string path, string data)
		{
			var connection = (HttpURLConnection) Jvm.Invoke (this, "init", INIT, path);
			connection.setRequestMethod ("POST");
			Jvm.Invoke (this, "writeOutputStream", "(Ljava/io/OutputStream;Ljava/lang/String;)V", connection.getOutputStream (), data);
			return (string) Jvm.Invoke (this, "parseResponse", PARSE_RESPONSE, connection);
		}

		// Ends in exactly one call: callback.success (body) or callback.failure (exception).
		static void Respond (object callback, Func<object> request)
		{
			object body;
			try {
				body = request ();
			} catch (Exception e) {
				Jvm.Invoke (callback, "failure", "(Ljava/lang/Exception;)V", e);
				return;
			}
			Jvm.Invoke (callback, "success", "(Ljava/lang/String;)V", body);
		}

		protected HttpURLConnection init (string url)
		{
			if (!url.StartsWith ("http"))
				url = mBaseUrl + url;
			var connection = new HttpURLConnection (url);
			if (url.StartsWith ("https"))
				connection.setSSLSocketFactory (mSSLSocketFactory);
			if (mUserAgent != null)
				connection.setRequestProperty ("User-Agent", mUserAgent);
			connection.setConnectTimeout (mConnectTimeout);
			connection.setReadTimeout (mReadTimeout);
			return connection;
		}

		protected void writeOutputStream (Stream outputStream, string data)
		{
			using (outputStream)
				outputStream.Write (Encoding.UTF8.GetBytes (data));
		}

		// The body of a 2xx answer; otherwise an exception naming the status and the body.
		protected string parseResponse (HttpURLConnection connection)
		{
			int status = connection.getResponseCode ();
			var body = new StreamReader (status >= 400 ? connection.getErrorStream () : connection.getInputStream ()).ReadToEnd ();
			if (status >= 200 && status < 300)
				return body;
			throw new IOException ($"HTTP {status}: {body}");
		}
	}
}
