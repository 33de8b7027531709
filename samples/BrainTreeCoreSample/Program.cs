// The app's part: it calls each job of the library once through its public API and prints what came back.
// Usage: dotnet run --project samples/BrainTreeCoreSample [BASE_URL]
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Runtime;
using Com.Braintreepayments.Api.Interfaces;
using Com.Braintreepayments.Api.Internal;

// With a base URL argument no Gateway is made and gateway stays null, which using var accepts by
// skipping disposal; otherwise the gateway lives to the end of the program and is disposed there.
using var gateway = args.Length > 0 ? null : new Gateway ();
// gateway is only read when there is no argument, so the null case never reaches BaseUrl.
var baseUrl = args.Length > 0 ? args [0] : gateway.BaseUrl;
var context = Application.Context;
// The Java class of CheckoutActivity, under the name its Register attribute gives it, which the
// manifest checks below look for.
var checkout = Java.Lang.Class.FromType (typeof (CheckoutActivity));

// The ?. prints an empty name when GetActivityInfo gives back no ActivityInfo.
Console.WriteLine ($"GetActivityInfo: {ManifestValidator.GetActivityInfo (context, checkout)?.Name}");
Console.WriteLine ($"IsActivityDeclaredInAndroidManifest: {ManifestValidator.IsActivityDeclaredInAndroidManifest (context, checkout)}");
Console.WriteLine ($"IsUrlSchemeDeclaredInAndroidManifest (com.example.pay.braintree): {ManifestValidator.IsUrlSchemeDeclaredInAndroidManifest (context, "com.example.pay.braintree", checkout)}");
// The same activity is checked against a second scheme, so the two lines can be compared.
Console.WriteLine ($"IsUrlSchemeDeclaredInAndroidManifest (com.example.other): {ManifestValidator.IsUrlSchemeDeclaredInAndroidManifest (context, "com.example.other", checkout)}");

// The installed wallet's certificate: openssl x509 -noout -subject -issuer -nameopt RFC2253, and the hash code of the README.
const string Wallet = "com.example.wallet", Subject = "CN=Wallet,O=Demo,C=DE", Issuer = "CN=Demo CA,O=Demo,C=DE";
const int PublicKeyHashCode = -572813496;
Console.WriteLine ($"IsSignatureValid (right values): {SignatureVerification.IsSignatureValid (context, Wallet, Subject, Issuer, PublicKeyHashCode)}");
Console.WriteLine ($"IsSignatureValid (wrong issuer): {SignatureVerification.IsSignatureValid (context, Wallet, Subject, "CN=Other CA", PublicKeyHashCode)}");
// SEnableSignatureVerification is static and affects every later IsSignatureValid call, so it is
// set back to true right after the one call that needs it off.
SignatureVerification.SEnableSignatureVerification = false;
Console.WriteLine ($"IsSignatureValid (wrong issuer, verification off): {SignatureVerification.IsSignatureValid (context, Wallet, Subject, "CN=Other CA", PublicKeyHashCode)}");
SignatureVerification.SEnableSignatureVerification = true;

var client = new HttpClient ();
client.SetBaseUrl (baseUrl);
client.SetUserAgent ("BrainTreeCoreSample/1.0");
// Both timeouts are in milliseconds, so 5000 is five seconds.
client.SetConnectTimeout (5000);
client.SetReadTimeout (5000);
// The overload without a callback returns its response as a string, which is printed directly.
Console.WriteLine ($"Post: {client.Post ("/v1/payment_methods", "{\"nonce\":\"fake-valid-nonce\"}")}");
Console.WriteLine ($"Get with a callback: {await Callback.Send (callback => client.Get ("/v1/configuration", callback))}");
Console.WriteLine ($"Post with a callback: {await Callback.Send (callback => client.Post ("/v1/transactions", "{\"amount\":\"10.00\"}", callback))}");
// The query names status 503, to show which of Success or Failure the client reaches for an error
// status.
Console.WriteLine ($"Get of an error status: {await Callback.Send (callback => client.Get ("/v1/configuration?status=503", callback))}");

var logging = new LoggingClient ();
logging.SetBaseUrl (baseUrl);
// LoggingClient needs its own base URL; its ParseResponse override wraps whatever the base parser
// returns.
Console.WriteLine ($"Post of a subclass: {logging.Post ("/v1/tokens", "token")}");

[Register ("com/example/pay/CheckoutActivity")]
class CheckoutActivity : Java.Lang.Object {}

/// <summary>
/// Implements the Java callback interface as a Java.Lang.Object so that Java-side code can call it,
/// and turns either answer into one string.
/// </summary>
class Callback : Java.Lang.Object, IHttpResponseCallback {
	/// <summary>
	/// SetResult throws once the task is complete, so a second Success or Failure on the same
	/// callback would throw.
	/// </summary>
	readonly TaskCompletionSource<string> result = new ();

	public void Success (string responseBody) => result.SetResult ("Success: " + responseBody);
	/// <summary>
	/// Failure completes the task with a message instead of faulting it, so awaiting a failed
	/// request never throws.
	/// </summary>
	public void Failure (Java.Lang.Exception exception) => result.SetResult ("Failure: " + exception.Message);

	/// <summary>
	/// Runs request with a fresh callback and returns a task that finishes only when the client
	/// calls Success or Failure; a request that never calls back leaves the await waiting forever.
	/// </summary>
	public static Task<string> Send (Action<IHttpResponseCallback> request)
	{
		var callback = new Callback ();
		request (callback);
		return callback.result.Task;
	}
}

class LoggingClient : HttpClient {
	/// <summary>
	/// MBaseUrl is the value given to SetBaseUrl, here the same base URL the other client uses.
	/// </summary>
	protected override string ParseResponse (Java.Net.HttpURLConnection connection) => $"(parsed by LoggingClient for {MBaseUrl}) {base.ParseResponse (connection)}";
}
