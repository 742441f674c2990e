// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only what the BallPop scripts
// call, with Unity's meaning where they rely on it (Awake and Start, coroutines, a destroyed Object reads false).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;

namespace UnityEngine {

	public class Object {
		public string name;
		private bool destroyed;

		public static implicit operator bool(Object o) {
			return (object)o != null && !o.destroyed && (!(o is Component c) || c.gameObject);
		}
		public static bool operator ==(Object a, Object b) {
			return a ? (object)a == b : !b;
		}
		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
		public override bool Equals(object o) {
			return base.Equals(o);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Takes effect at once here; Unity destroys at the end of the frame.
		/// </summary>
		public static void Destroy(Object o) {
			o.destroyed = true;
		}
		// No scenes are loaded here, so there is nothing to keep.
		public static void DontDestroyOnLoad(Object o) {
		}
		public static Object FindObjectOfType(Type type) {
			// Finds components of inactive GameObjects too; Unity's skips them.
			return GameObject.components.FirstOrDefault(c => type.IsInstanceOfType(c) && c);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awake;
	}

	public class MonoBehaviour : Component {
		private static readonly Queue<(MonoBehaviour, IEnumerator)> waiting = new Queue<(MonoBehaviour, IEnumerator)>();

		// Runs the routine up to its first yield, as Unity does; the rest waits for the next frames, RunCoroutines.
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				waiting.Enqueue((this, routine));
			}
		}

		// The frames that the engine would run: each waiting routine of a live behaviour runs to its end,
		// a WaitForSeconds waited out, a WWW already done.
		public static void RunCoroutines() {
			while (waiting.Count > 0) {
				(MonoBehaviour behaviour, IEnumerator routine) = waiting.Dequeue();
				while (behaviour) {
					if (routine.Current is WaitForSeconds wait) {
						// Blocks the thread; Unity would run other frames during the wait.
						Thread.Sleep((int)(wait.seconds * 1000));
					}
					if (!routine.MoveNext()) {
						break;
					}
				}
			}
		}
	}

	public class GameObject : Object {
		internal static readonly List<Component> components = new List<Component>();
		private readonly List<Component> own = new List<Component>();
		private bool active = true;

		public GameObject(string name) {
			this.name = name;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			own.Add(component);
			components.Add(component);
			SetActive(active);
			return component;
		}

		// Wakes the components that have not woken yet: all their Awakes, then the Starts of those still alive.
		public void SetActive(bool value) {
			active = value;
			if (!active) {
				return;
			}
			List<Component> waking = own.Where(c => !c.awake).ToList();
			waking.ForEach(c => c.awake = true);
			waking.ForEach(c => Call(c, "Awake"));
			waking.Where(c => c).ToList().ForEach(c => Call(c, "Start"));
		}

		private static void Call(Component component, string method) {
			component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) {
		}
	}

	public class TooltipAttribute : Attribute {
		public TooltipAttribute(string tooltip) {
		}
	}

	public class WWWForm {
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField(string fieldName, string value) {
			fields[fieldName] = value;
		}
	}

	// Posts the form's fields url-encoded to the url, for real, when it is created.
	public class WWW : IDisposable {
		public readonly string text;
		public readonly string error;

		public WWW(string url, WWWForm form) {
			try {
				using (HttpClient client = new HttpClient()) {
					HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
					text = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode) {
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			} catch (Exception e) {
				error = (e.InnerException ?? e).Message;
			}
		}

		public void Dispose() {
		}
	}
}
