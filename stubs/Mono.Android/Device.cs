// Stand-in for the device's side of android.content.Context and its PackageManager (android.content.pm). The running
// app is the AndroidManifest.xml in the app's folder; the other installed packages are packages/<folder>/AndroidManifest.xml
// in that folder; a package's signing certificates are the *.pem and *.der files beside its manifest.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace android.content {

	public class Context {
		public static readonly Context app = new Context (AppContext.BaseDirectory);
		readonly pm.PackageInfo [] installed;

		Context (string folder)
		{
			var others = Path.Combine (folder, "packages");
			installed = (Directory.Exists (others) ? Directory.GetDirectories (others) : Array.Empty<string> ())
				.Prepend (folder).Select (d => new pm.PackageInfo (d)).ToArray ();
		}

		public string getPackageName () => installed [0].packageName;

		// PackageManager.getPackageInfo (packageName, GET_ACTIVITIES | GET_SIGNATURES); null for a package that is not installed.
		public pm.PackageInfo getPackageInfo (string packageName) => installed.FirstOrDefault (p => p.packageName == packageName);

		// PackageManager.queryIntentActivities for an Intent (action, category, data scheme) within this app.
		public pm.ActivityInfo [] queryIntentActivities (string action, string category, string scheme) =>
			installed [0].activities.Where (a => a.filters.Any (f => Has (f, "action", "name", action) && Has (f, "category", "name", category) && Has (f, "data", "scheme", scheme))).ToArray ();

		static bool Has (XElement filter, string element, string attribute, string value) =>
			filter.Elements (element).Any (e => (string) e.Attribute (pm.PackageInfo.android + attribute) == value);
	}
}

namespace android.content.pm {

	public class PackageInfo {
		internal static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		public readonly string packageName;
		public readonly ActivityInfo [] activities;
		public readonly X509Certificate2 [] signatures;

		internal PackageInfo (string folder)
		{
			var manifest = XElement.Load (Path.Combine (folder, "AndroidManifest.xml"));
			packageName = (string) manifest.Attribute ("package");
			activities = manifest.Descendants ("activity").Select (a => {
				var name = (string) a.Attribute (android + "name");
				return new ActivityInfo { name = name.StartsWith (".") ? packageName + name : name, filters = a.Elements ("intent-filter").ToArray () };
			}).ToArray ();
			signatures = Directory.GetFiles (folder, "*.pem").Concat (Directory.GetFiles (folder, "*.der"))
				.Select (X509CertificateLoader.LoadCertificateFromFile).ToArray ();
		}
	}

	public class ActivityInfo {
		public string name;
		internal XElement [] filters;
	}
}
