// Stand-in for the Unity engine: game objects and the components the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Unity's GameObject.Find returns only active objects. This stub also finds objects hidden
		/// by SetActive(false).
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			if (value != activeSelf) Engine.Log((value ? "show " : "hide ") + name);
			activeSelf = value;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);
		public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);
		public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localEulerAngles;
		public Transform parent;

		/// <summary>
		/// Unity also applies the parent's rotation and scale. This stub only adds the parent's
		/// position to the local one.
		/// </summary>
		public Vector3 position => parent == null ? localPosition : parent.position + localPosition;

		public Vector3 forward
		{
			get
			{
				float x = localEulerAngles.x * MathF.PI / 180, y = localEulerAngles.y * MathF.PI / 180;
				return new Vector3(MathF.Sin(y) * MathF.Cos(x), -MathF.Sin(x), MathF.Cos(y) * MathF.Cos(x));
			}
		}

		// The angle is in radians; the scripts turn about the up axis only.
		public void RotateAround(Vector3 axis, float angle) => localEulerAngles = localEulerAngles + axis * (angle * 180 / MathF.PI);
	}

	public class Camera : Component
	{
		/// <summary>
		/// Unity returns the first enabled camera tagged MainCamera. This stub takes the first
		/// object that has any Camera.
		/// </summary>
		public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class AudioClip
	{
		public string name;
	}

	public static class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) => Engine.Log("sound " + clip.name);
	}

	public class Animator : Component
	{
		bool on;
		/// <summary>
		/// Unity components start enabled. This Animator starts with enabled false.
		/// </summary>
		public bool enabled { get => on; set { on = value; Engine.Log((value ? "enable " : "disable ") + name); } }
	}

	public class AnimationState
	{
		public string name;
		float rate = 1;
		public float speed { get => rate; set { if (value != rate) Engine.Log("speed " + name + " " + Mathf.Text(value)); rate = value; } }
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : states[clip] = new AnimationState { name = clip };

		public void Play(string clip)
		{
			if (clip != playing) Engine.Log("play " + this[clip].name);
			playing = clip;
		}

		public IEnumerator GetEnumerator() => states.Values.GetEnumerator();
	}

	public class ParticleSystem : Component
	{
		public void Emit(int count) => Engine.Log("emit " + count);
	}

	public class Collider : Component
	{
		public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		Vector3 v;
		public Vector3 velocity { get => v; set { v = value; Engine.Log("velocity " + name + " " + value); } }
	}

	public enum CollisionFlags { None, CollidedBelow }

	// No physics: the ground is the plane y = 0.
	public class CharacterController : Component
	{
		public CollisionFlags collisionFlags;

		public void Move(Vector3 motion)
		{
			var p = transform.localPosition + motion;
			collisionFlags = p.y <= 0 ? CollisionFlags.CollidedBelow : CollisionFlags.None;
			p.y = Mathf.Max(p.y, 0);
			transform.localPosition = p;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		Color c;
		public Color color { get => c; set { c = value; Engine.Log("colour " + name + " " + value); } }
	}
}
