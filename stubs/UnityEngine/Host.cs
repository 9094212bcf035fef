// Stand-in for the Unity engine (the host): the engine loop's own part, which is not Unity's API. It
// runs the frames, holds keys down and wires fields as loading a scene does.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static int FrameCount;
		private static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();

		/// <summary>
		/// One frame: Start once before a behaviour's first Update, then Update on active objects,
		/// then the coroutines whose wait is over.
		/// </summary>
		public static void RunFrame(float deltaTime) {
			FrameCount++;
			Time.deltaTime = deltaTime;
			Input.Down = new HashSet<KeyCode>(Held);
			Held.Clear();
			foreach (MonoBehaviour Each in Objects.ToList().SelectMany(o => o.Components.ToList()).OfType<MonoBehaviour>()) {
				if (!Each.gameObject.activeSelf) continue;
				if (!Each.Started) { Each.Started = true; Each.Call("Start"); }
				Each.Call("Update");
			}
			foreach (Coroutine Each in Coroutines.ToList()) {
				if (Each.Stopped || Each.SteppedFrame == FrameCount) continue;
				Each.Wait -= deltaTime;
				if (Each.Wait <= 0) Each.Step();
			}
			Coroutines.RemoveAll(c => c.Stopped);
			Input.Down.Clear();
		}

		/// <summary>
		/// Holds the key down for the next frame.
		/// </summary>
		public static void HoldKey(KeyCode key) { Held.Add(key); }

		/// <summary>
		/// Sets a behaviour's [SerializeField] field by name, as loading a scene does.
		/// </summary>
		public static void Wire(Component target, string field, object value) {
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
		}
	}
}
