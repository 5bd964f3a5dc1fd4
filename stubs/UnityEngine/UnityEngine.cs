// Stand-in for the Unity engine, which cannot run here: a plain copy of the members that the game's scripts and
// their host (example/) use, each doing what the engine does for them. No renderer, sound or scene files: an
// AudioSource and an AsyncOperation only record what was asked of them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public enum KeyCode { None, Escape }

	public class Sprite { }
	public class AudioClip { }

	public static class Mathf {
		// Math.Round, as the engine's: a half goes to the even number.
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Time {
		/// <summary>Seconds a frame takes; the host's frames are all of this length.</summary>
		public static float deltaTime = 0.1f;
		public static float timeScale = 1;
	}

	public static class Input {
		/// <summary>The key the host presses for the frame it runs next.</summary>
		public static KeyCode keyDownThisFrame;
		public static bool GetKeyDown(KeyCode key) { return key == keyDownThisFrame; }
	}

	public class GameObject {
		/// <summary>The objects of the loaded scene; loading a level empties it.</summary>
		public static readonly List<GameObject> all = new List<GameObject>();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component component in components)
				if (component is T) return (T)component;
			return null;
		}
		/// <summary>Calls the method of that name, public or not, on each component of this object that has one.</summary>
		public void SendMessage(string methodName) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method != null) method.Invoke(component, null);
			}
		}
		public static GameObject Find(string name) { return all.Find(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return all.Find(g => g.tag == tag && g.activeInHierarchy); }
		/// <summary>As the engine's objects, true where there is one.</summary>
		public static implicit operator bool(GameObject exists) { return (object)exists != null; }
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		/// <summary>This object's AudioSource, the engine's old shortcut.</summary>
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component {
		public Vector3 position;
		/// <summary>Degrees turned about each axis, added up: exact for turns about one axis, the only ones the scripts make.</summary>
		public Vector3 eulerAngles;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		/// <summary>The clip and volume of the last PlayOneShot.</summary>
		public AudioClip oneShotClip;
		public float oneShotVolume;
		public void Play() { isPlaying = enabled; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			oneShotClip = clip;
			oneShotVolume = volumeScale;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class LensFlare : Behaviour {
		public float brightness;
	}

	public class Camera : Behaviour {
		/// <summary>The camera of the first active object tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject tagged = GameObject.FindWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}
	}

	public class AsyncOperation {
		public float progress;
		internal int level, frames;
	}

	public static class Application {
		/// <summary>The scenes in build order, as the build settings list them; the host fills it in.</summary>
		public static string[] levels = new string[0];
		/// <summary>Build index of the scene that runs now.</summary>
		public static int loadedLevel;
		static AsyncOperation loading;

		public static AsyncOperation LoadLevelAsync(string name) {
			loading = new AsyncOperation { level = Array.IndexOf(levels, name) };
			return loading;
		}
		/// <summary>The scene replaces this one at the next frame.</summary>
		public static void LoadLevel(int index) {
			loading = new AsyncOperation { level = index, progress = 0.9f };
		}
		/// <summary>
		/// The loader's part of a frame, which the host runs first: progress climbs a tenth a frame up to 0.9, and
		/// the frame after that the new scene replaces the running one, whose objects go. True when it has, so that
		/// the host lays out the new scene.
		/// </summary>
		public static bool AdvanceLoading() {
			if (loading == null) return false;
			if (loading.progress < 0.9f) {
				loading.progress = Math.Min(++loading.frames / 10f, 0.9f);
				return false;
			}
			loading.progress = 1;
			loadedLevel = loading.level;
			loading = null;
			GameObject.all.Clear();
			return true;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public float fillAmount = 1;
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem {
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}
}
