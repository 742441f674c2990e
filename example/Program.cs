// The start: does Unity's part for GSSdk, as a BallPop scene would, then hands each line of standard input,
// "Method arg...", to GSSdk.Instance as a game script's call. Arguments "field=value" set GSSdk's public fields.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		GameObject scene = new GameObject("GSSdk");
		// Kept inactive so GSSdk's Awake and Start run only at SetActive(true) below, after every
		// field and argument has been set.
		scene.SetActive(false);
		GSSdk sdk = scene.AddComponent<GSSdk>();
		sdk.googleAnalytics = scene.AddComponent<GoogleAnalyticsV4>();
		sdk.leadbolt = scene.AddComponent<Leadbolt>();

		sdk.productName = "BallPop";
		sdk.bundleIdentifier = "com.example.ballpop";
		sdk.bundleVersion = "1.0";
		sdk.supportEmail = "support@example.com";
		// A made-up id or key for each ad network and analytics, for Google Play (gp) and Amazon (am).
		foreach (FieldInfo field in typeof(GSSdk).GetFields().Where(f => f.FieldType == typeof(string) && (f.Name.StartsWith("gp") || f.Name.StartsWith("am")))) {
			field.SetValue(sdk, field.Name + "-example");
		}
		sdk.gpMoreFunURL = "https://play.google.com/store/apps/developer?id=Example";
		sdk.admobBanner = true;
		sdk.adSequences = new AdSequence[] {
			new AdSequence { adSequence = new AdNetwork[] { AdNetwork.ADMOBINTERSTITIAL, AdNetwork.CHARTBOOST }, failOver = AdNetwork.HEYZAP },
			new AdSequence { adSequence = new AdNetwork[] { AdNetwork.LEADBOLTINTERSTITIAL, AdNetwork.UNITYADS }, failOver = AdNetwork.ADCOLONY, skipFirst = false }
		};
		foreach (string arg in args) {
			// Split at the first '=' only, so a value may itself hold '='; an argument without '='
			// or naming no public field throws and ends the program.
			string[] pair = arg.Split('=', 2);
			FieldInfo field = typeof(GSSdk).GetField(pair[0]);
			field.SetValue(sdk, Convert(pair[1], field.FieldType));
		}

		scene.SetActive(true);
		// Runs the coroutines started at start-up to their end before the first line is read.
		MonoBehaviour.RunCoroutines();

		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			try {
				// Picks the first public method with this name and argument count; overloads with
				// the same count are not told apart.
				MethodInfo method = typeof(GSSdk).GetMethods().FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == words.Length - 1)
					?? throw new MissingMethodException("GSSdk has no method " + words[0] + " taking " + (words.Length - 1) + " arguments");
				object[] arguments = method.GetParameters().Select((p, i) => Convert(words[i + 1], p.ParameterType)).ToArray();
				// DoNotWrapExceptions lets the catch print the method's own message, not that of a
				// TargetInvocationException.
				object result = method.Invoke(GSSdk.Instance, BindingFlags.DoNotWrapExceptions, null, arguments, null);
				Console.WriteLine("> " + (method.ReturnType == typeof(void) ? "done" : result));
			} catch (Exception e) {
				Console.WriteLine("> failed: " + e.Message);
			}
		}
	}

	private static object Convert(string value, Type type) {
		// Enums parse by name, e.g. CHARTBOOST; other types use the invariant culture, so 0.5
		// reads the same on every machine.
		return type.IsEnum ? Enum.Parse(type, value) : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}
}
