// Stand-in for the Unity engine (the host): the objects, components and coroutines that the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute { }

	public class Object {
		public string name { get; set; }
	}

	public class GameObject : Object {
		internal readonly List<Component> Components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.Objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T Added = new T { gameObject = this };
			Components.Add(Added);
			(Added as MonoBehaviour)?.Call("Awake");
			return Added;
		}

		public void SetActive(bool value) {
			activeSelf = value;
			if (!value) foreach (Component Each in Components) (Each as MonoBehaviour)?.StopAllCoroutines();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	/// <summary>
	/// The engine has no rotation here, so directions stay as they are given.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = Vector3.one;

		public Vector3 TransformDirection(float x, float y, float z) => new Vector3(x, y, z);
	}

	public class CanvasGroup : Component {
		private float Alpha = 1;
		public float alpha { get => Alpha; set => Alpha = System.Math.Clamp(value, 0, 1); }
	}

	public class AudioClip : Object { }

	/// <summary>
	/// Stands in for the sound device too: it writes the name of the clip it plays.
	/// </summary>
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) => System.Console.WriteLine(clip.name);
	}

	public class WaitForSeconds {
		internal readonly float Seconds;
		public WaitForSeconds(float seconds) { Seconds = seconds; }
	}

	public class Coroutine {
		internal MonoBehaviour Owner;
		internal IEnumerator Routine;
		internal float Wait;
		internal int SteppedFrame;
		internal bool Stopped;

		/// <summary>
		/// Runs the routine up to its next yield; false once it has ended.
		/// </summary>
		internal bool Step() {
			SteppedFrame = Host.FrameCount;
			if (Stopped || !Routine.MoveNext()) {
				Stopped = true;
				return false;
			}
			Wait = Routine.Current is WaitForSeconds Seconds ? Seconds.Seconds : 0;
			return true;
		}
	}

	public class MonoBehaviour : Component {
		internal bool Started;

		internal void Call(string Method) {
			GetType().GetMethod(Method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, System.Type.EmptyTypes)?.Invoke(this, null);
		}

		/// <summary>
		/// Runs the routine at once up to its first yield; the handle is returned even when it ended
		/// there, and null only when the object is inactive.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeSelf) return null;
			Coroutine Started = new Coroutine { Owner = this, Routine = routine };
			if (Started.Step()) Host.Coroutines.Add(Started);
			return Started;
		}

		public void StopCoroutine(Coroutine routine) {
			routine.Stopped = true;
		}

		public void StopAllCoroutines() {
			foreach (Coroutine Each in Host.Coroutines) if (Each.Owner == this) Each.Stopped = true;
		}
	}
}
