/*
 * Runs the HttpClient binding against a fresh local gateway per test, which echoes method, path,
 * user agent and body as JSON. The synchronous post returns or throws. Get and the callback post
 * run on the thread pool and end in one callback call, which Callback turns into a task.
 * ShopClient's overrides show that the client's internal calls reach C# code.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Com.Braintreepayments.Api.Interfaces;
using Com.Braintreepayments.Api.Internal;
using Javax.Net.Ssl;
using Xunit;

public class HttpClientTests : IDisposable {
	/// <summary>
	/// xUnit makes a new instance per test, so each test gets its own gateway on a free port,
	/// closed by Dispose.
	/// </summary>
	readonly Gateway gateway = new ();

	public void Dispose () => gateway.Dispose ();

	class Callback : Java.Lang.Object, IHttpResponseCallback {
		public readonly TaskCompletionSource<string> Result = new ();
		public void Success (string responseBody) => Result.SetResult (responseBody);
		public void Failure (Java.Lang.Exception exception) => Result.SetException (exception);
	}

	/// <summary>
	/// ParseResponse uppercases the whole JSON, keys included, so these tests read "BODY" and
	/// "METHOD". WriteOutputStream appends "!", so the data "nonce" comes back as "NONCE!".
	/// </summary>
	class ShopClient : HttpClient {
		public string BaseUrlSeen;

		protected override string ParseResponse (Java.Net.HttpURLConnection connection)
		{
			BaseUrlSeen = MBaseUrl;
			return base.ParseResponse (connection).ToUpperInvariant ();
		}

		protected override void WriteOutputStream (Stream outputStream, string data) => base.WriteOutputStream (outputStream, data + "!");
	}

	HttpClient Client (HttpClient client = null)
	{
		client ??= new HttpClient ();
		client.SetBaseUrl (gateway.BaseUrl);
		return client;
	}

	/// <summary>
	/// The 20-second limit turns a callback that never comes into a TimeoutException rather than a
	/// hung test.
	/// </summary>
	static Task<string> Send (Action<IHttpResponseCallback> request)
	{
		var callback = new Callback ();
		request (callback);
		return callback.Result.Task.WaitAsync (TimeSpan.FromSeconds (20));
	}

	static string Field (string json, string name) => JsonDocument.Parse (json).RootElement.GetProperty (name).GetString ();

	[Fact]
	public void ConfiguredClientSendsToBaseUrlPlusPathWithItsUserAgentAndTimesOut ()
	{
		var client = new HttpClient ();
		Assert.Same (client, client.SetBaseUrl (gateway.BaseUrl));
		Assert.Same (client, client.SetUserAgent ("shop/1.0"));
		Assert.Same (client, client.SetConnectTimeout (1000));
		Assert.Same (client, client.SetReadTimeout (300));
		Assert.Same (client, client.SetSSLSocketFactory (HttpsURLConnection.DefaultSSLSocketFactory));

		var answer = client.Post ("/v1/configuration", "{}");
		Assert.Equal ("/v1/configuration", Field (answer, "path"));
		Assert.Equal ("shop/1.0", Field (answer, "userAgent"));
		// A 1000 ms connect timeout plus a 300 ms read timeout bound the exchange at 1300 ms, so
		// the gateway's 2000 ms delay makes the post throw.
		Assert.Throws<Java.Lang.Exception> (() => client.Post ("/v1/configuration?delay=2000", "{}"));
	}

	[Fact]
	public void PostReturnsTheAnswerToItsDataAndThrowsOnAnErrorStatus ()
	{
		var answer = Client ().Post ("/v1/payment_methods", "{\"amount\":\"10.00\"}");
		Assert.Equal ("POST", Field (answer, "method"));
		Assert.Equal ("{\"amount\":\"10.00\"}", Field (answer, "body"));

		// parseResponse reads the error stream and throws "HTTP 422: " plus the body, which is
		// where the message gets its 422.
		var error = Assert.Throws<Java.Lang.Exception> (() => Client ().Post ("/v1/payment_methods?status=422", "{}"));
		Assert.Contains ("422", error.Message);
	}

	[Fact]
	public async Task GetCallsSuccessWithTheBodyOrFailureWithTheError ()
	{
		var client = Client ();
		Assert.Equal ("/v1/configuration", Field (await Send (callback => client.Get ("/v1/configuration", callback)), "path"));

		var error = await Assert.ThrowsAsync<Java.Lang.Exception> (() => Send (callback => client.Get ("/v1/configuration?status=500", callback)));
		Assert.Contains ("500", error.Message);

		// A gateway closed at once leaves its port with no listener, so the connection fails and
		// the callback gets failure.
		var closed = new Gateway ();
		closed.Dispose ();
		client.SetBaseUrl (closed.BaseUrl);
		await Assert.ThrowsAsync<Java.Lang.Exception> (() => Send (callback => client.Get ("/v1/configuration", callback)));
	}

	[Fact]
	public async Task PostWithACallbackCallsSuccessWithTheAnswerOrFailureWithTheError ()
	{
		var client = Client ();
		Assert.Equal ("nonce", Field (await Send (callback => client.Post ("/v1/payment_methods", "nonce", callback)), "body"));

		var error = await Assert.ThrowsAsync<Java.Lang.Exception> (() => Send (callback => client.Post ("/v1/payment_methods?status=404", "nonce", callback)));
		Assert.Contains ("404", error.Message);
	}

	[Fact]
	public async Task SubclassOverridesRunForGetAndPost ()
	{
		var client = (ShopClient) Client (new ShopClient ());
		client.SetUserAgent ("shop/1.0");
		Assert.Equal ("NONCE!", Field (client.Post ("/v1/payment_methods", "nonce"), "BODY"));
		Assert.Equal (gateway.BaseUrl, client.BaseUrlSeen);
		Assert.Equal ("GET", Field (await Send (callback => client.Get ("/v1/configuration", callback)), "METHOD"));
	}
}
