// Stand-in for the Braintree Android SDK's Java classes com.braintreepayments.api.internal.ManifestValidator and
// SignatureVerification, written from the binding's calls, on the device of stubs/Mono.Android/Device.cs.
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using android.content;
using android.content.pm;

namespace com.braintreepayments.api.@internal {

	public class ManifestValidator {

		// The app's declared activity whose full name is the class's name, else null.
		public static ActivityInfo getActivityInfo (Context context, java.lang.Class klass) =>
			context.getPackageInfo (context.getPackageName ()).activities.FirstOrDefault (a => a.name == klass.getName ());

		public static bool isActivityDeclaredInAndroidManifest (Context context, java.lang.Class klass) => getActivityInfo (context, klass) != null;

		// Whether that activity takes a browsable VIEW intent for urlScheme.
		public static bool isUrlSchemeDeclaredInAndroidManifest (Context context, string urlScheme, java.lang.Class klass) =>
			context.queryIntentActivities ("android.intent.action.VIEW", "android.intent.category.BROWSABLE", urlScheme).Any (a => a.name == klass.getName ());
	}

	public class SignatureVerification {
		public static bool sEnableSignatureVerification = true;

		// Names are compared in the form of X500Principal.getName () (RFC 2253, "CN=Shop,O=Example,C=US"); a public key's hash
		// code is Java's Arrays.hashCode (byte []) of its DER SubjectPublicKeyInfo: h = 1, then h = 31 * h + (signed) byte.
		public static bool isSignatureValid (Context context, string packageName, string certificateSubject, string certificateIssuer, int publicKeyHashCode)
		{
			if (!sEnableSignatureVerification)
				return true;
			var signatures = context.getPackageInfo (packageName)?.signatures;
			return signatures != null && signatures.Length > 0 && signatures.All (c => Name (c.SubjectName) == certificateSubject
				&& Name (c.IssuerName) == certificateIssuer && HashCode (c.PublicKey.ExportSubjectPublicKeyInfo ()) == publicKeyHashCode);
		}

		static string Name (X500DistinguishedName name) => name.Name.Replace (", ", ",");

		static int HashCode (byte [] key)
		{
			int hash = 1;
			foreach (sbyte b in key)
				hash = 31 * hash + b;
			return hash;
		}
	}
}
