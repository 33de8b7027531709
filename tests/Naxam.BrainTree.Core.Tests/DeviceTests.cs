/*
 * Checks the manifest and signature lookups against the device that the app's folder describes:
 * the app's own AndroidManifest.xml for activities and intent filters, and packages/<folder> for
 * another installed package with its certificate files. Each activity class becomes a Java class
 * object named by its [Register], and the lookups compare that name with the manifest's full
 * activity names.
 */
using Android.App;
using Android.Runtime;
using Com.Braintreepayments.Api.Internal;
using Xunit;

/// <summary>
/// The Java name "com/example/shop/CheckoutActivity" becomes the dotted
/// "com.example.shop.CheckoutActivity" that activity names are matched against.
/// </summary>
[Register ("com/example/shop/CheckoutActivity")]
class CheckoutActivity : Java.Lang.Object {}

[Register ("com/example/shop/ReceiptActivity")]
class ReceiptActivity : Java.Lang.Object {}

[Register ("com/example/shop/MissingActivity")]
class MissingActivity : Java.Lang.Object {}

public class ManifestValidatorTests {
	static readonly Java.Lang.Class checkout = Java.Lang.Class.FromType (typeof (CheckoutActivity));
	static readonly Java.Lang.Class receipt = Java.Lang.Class.FromType (typeof (ReceiptActivity));
	static readonly Java.Lang.Class missing = Java.Lang.Class.FromType (typeof (MissingActivity));

	[Fact]
	public void FindsTheActivitiesDeclaredInTheManifest ()
	{
		Assert.Equal ("com.example.shop.CheckoutActivity", ManifestValidator.GetActivityInfo (Application.Context, checkout).Name);
		Assert.True (ManifestValidator.IsActivityDeclaredInAndroidManifest (Application.Context, checkout));
		Assert.True (ManifestValidator.IsActivityDeclaredInAndroidManifest (Application.Context, receipt));
		Assert.Null (ManifestValidator.GetActivityInfo (Application.Context, missing));
		Assert.False (ManifestValidator.IsActivityDeclaredInAndroidManifest (Application.Context, missing));
	}

	[Fact]
	public void FindsTheUrlSchemeOfTheActivity ()
	{
		Assert.True (ManifestValidator.IsUrlSchemeDeclaredInAndroidManifest (Application.Context, "com.example.shop.braintree", checkout));
		Assert.False (ManifestValidator.IsUrlSchemeDeclaredInAndroidManifest (Application.Context, "com.example.other", checkout));
		// A scheme counts only for the named activity: ReceiptActivity is declared, yet the test
		// expects it to have no browsable VIEW filter for this scheme.
		Assert.False (ManifestValidator.IsUrlSchemeDeclaredInAndroidManifest (Application.Context, "com.example.shop.braintree", receipt));
	}
}

// One class, so that no other test runs while verification is off.
public class SignatureVerificationTests {
	const string Wallet = "com.example.wallet", Subject = "CN=Wallet,O=Example,C=US", Issuer = "CN=Example CA,O=Example,C=US";
	const int PublicKeyHashCode = 365483837;

	[Fact]
	public void AcceptsOnlyTheCertificateOfTheInstalledPackage ()
	{
		Assert.True (SignatureVerification.IsSignatureValid (Application.Context, Wallet, Subject, Issuer, PublicKeyHashCode));
		// Subject and issuer are compared separately, so passing the issuer as the subject fails.
		Assert.False (SignatureVerification.IsSignatureValid (Application.Context, Wallet, Issuer, Issuer, PublicKeyHashCode));
		Assert.False (SignatureVerification.IsSignatureValid (Application.Context, Wallet, Subject, Subject, PublicKeyHashCode));
		Assert.False (SignatureVerification.IsSignatureValid (Application.Context, Wallet, Subject, Issuer, PublicKeyHashCode + 1));
		// A package that is not installed has no PackageInfo, so its signatures are null and the
		// check is false.
		Assert.False (SignatureVerification.IsSignatureValid (Application.Context, "com.example.missing", Subject, Issuer, PublicKeyHashCode));
	}

	[Fact]
	public void AcceptsAnyInputWhileTurnedOff ()
	{
		// The finally restores the static flag even when an assertion fails, so no later test sees
		// verification off.
		try {
			SignatureVerification.SEnableSignatureVerification = false;
			// With the flag off, the check returns true before any package lookup, so a missing
			// package with empty names passes.
			Assert.True (SignatureVerification.IsSignatureValid (Application.Context, "com.example.missing", "", "", 0));
			SignatureVerification.SEnableSignatureVerification = true;
			Assert.False (SignatureVerification.IsSignatureValid (Application.Context, "com.example.missing", "", "", 0));
		} finally {
			SignatureVerification.SEnableSignatureVerification = true;
		}
	}
}
