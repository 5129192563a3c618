// Stand-in for the Unity engine: the part that runs the scripts (frames, Start, Update, coroutines,
// messages, input, time, scene loads). It prints one line an event in place of sound and rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The stub's own engine state is static, and each Play below replaces the process-wide Console
	/// output, so these tests must run one at a time.
	/// </summary>
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public int frame; public float until; }

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static bool running;

		public static void Reset(string scene)
		{
			objects.Clear();
			routines.Clear();
			started.Clear();
			running = false;
			Time.frame = Time.levelFrame = 0;
			Application.loadedLevelName = scene;
		}

		public static void Log(string text)
		{
			Console.WriteLine(Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " " + text);
		}

		// One frame: input is set (words such as Action, Escape, Horizontal=0.5), Start, the messages, Update, coroutines.
		public static void Frame(IEnumerable<string> input, Action messages = null)
		{
			if (running) Time.frame++;
			running = true;
			Input.words = input.ToArray();
			foreach (var b in Behaviours(null).Where(started.Add)) Call(b, "Start");
			messages?.Invoke();
			foreach (var b in Behaviours(null)) Call(b, "Update");
			foreach (var r in routines.Where(r => r.frame < Time.frame && Time.time >= r.until - 0.001f).ToList())
				if (routines.Contains(r)) Step(r);
		}

		public static void Send(string method, object arg = null, GameObject target = null)
		{
			foreach (var b in Behaviours(target)) Call(b, method, arg);
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject target)
		{
			return (target == null ? objects.ToList() : new List<GameObject> { target }).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
		}

		static object Call(MonoBehaviour b, string method, params object[] args)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// Unity calls no Update or message on an object hidden by SetActive(false). Here only
			// removal from objects stops calls, so hidden objects still run.
			return m == null || !objects.Contains(b.gameObject) ? null : m.Invoke(b, args.Take(m.GetParameters().Length).ToArray());
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name)
		{
			var r = new Routine { owner = owner, name = name, body = (IEnumerator)Call(owner, name) };
			routines.Add(r);
			Step(r);
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			routines.RemoveAll(r => r.owner == owner && r.name == name);
		}

		static void Step(Routine r)
		{
			r.frame = Time.frame;
			if (!r.body.MoveNext()) routines.Remove(r);
			else r.until = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
		}

		internal static void Load(string scene)
		{
			Log("scene " + scene);
			Application.loadedLevelName = scene;
			Time.levelFrame = Time.frame;
			// Unity finishes a scene load in the next frame and brings in that scene's objects.
			// This stub drops every object not marked by DontDestroyOnLoad at once and adds none.
			objects.RemoveAll(o => !o.kept);
			routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
		}
	}

	public static class Time
	{
		internal static int frame, levelFrame;
		public static float deltaTime = 0.1f;
		public static float time => frame * deltaTime;
		public static float timeSinceLevelLoad => (frame - levelFrame) * deltaTime;
	}

	public static class Input
	{
		internal static string[] words = { };
		public static bool GetButton(string name) => words.Contains(name);
		/// <summary>
		/// Unity gives GetButtonDown only in the frame the button goes down. This stub gives true
		/// in every frame that lists the word, just as GetButton does.
		/// </summary>
		public static bool GetButtonDown(string name) => words.Contains(name);
		public static bool GetKeyDown(KeyCode key) => words.Contains(key.ToString());
		public static float GetAxis(string name)
		{
			var word = words.FirstOrDefault(w => w.StartsWith(name + "="));
			return word == null ? 0 : float.Parse(word.Substring(name.Length + 1), CultureInfo.InvariantCulture);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Engine.Load(name);
		public static void Quit() => Engine.Log("quit");
	}

	public static class Cursor
	{
		public static bool visible = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.Load(sceneName);
	}
}
