// The start: builds one script's scene in code on the stand-in engine, then plays it, one line of standard input a frame.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Objects made for these field names start inactive. Array items match by the name before "[",
	/// so every item of such an array starts inactive too.
	/// </summary>
	static readonly string[] hidden = { "texts", "meowsdone", "fullFoodIcons", "kittenIcon", "nextSceneTrigger", "ftb", "TheEndText", "sucklingKittens", "kittenCursors" };
	static Transform watched;
	static string shown;

	public static int Main(string[] args)
	{
		// Only MonoBehaviour subclasses in the scripts' assembly can be named, and the argument
		// must match one exactly.
		var scripts = typeof(TitleScene).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))).Select(t => t.Name).ToList();
		if (args.Length != 1 || !scripts.Contains(args[0]))
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- SCRIPT, one of: " + string.Join(" ", scripts));
			return 1;
		}
		Build(args[0]);
		// One frame per line of input. The program stops when input ends.
		for (string line; (line = Console.ReadLine()) != null;) Frame(line);
		return 0;
	}

	public static void Build(string script)
	{
		Engine.Reset(script);
		new GameObject("Main Camera").AddComponent<Camera>();
		var type = typeof(TitleScene).Assembly.GetType(script);
		// CollectFoodScript goes on "food1", so "enter:Player@food1" reaches it. Other scripts go
		// on an object with the script's own name.
		var s = Add(new GameObject(type == typeof(CollectFoodScript) ? "food1" : script), type);
		watched = s.transform;
		shown = Where();
		if (s is CollectFoodScript f)
			foreach (var name in new[] { "food2", "food3" })
			{
				var p = new GameObject(name).AddComponent<CollectFoodScript>();
				(p.foodIcons, p.fullFoodIcons, p.kittenIcon, p.nextSceneTrigger) = (f.foodIcons, f.fullFoodIcons, f.kittenIcon, f.nextSceneTrigger);
				Fill(p);
			}
		if (s is ThirdPersonController)
		{
			// Starts half a unit above the y = 0 ground, so the controller falls first.
			watched.localPosition = new Vector3(0, 0.5f, 0);
			foreach (var name in new[] { "box", "crate" })
			{
				var body = new GameObject(name);
				body.AddComponent<Collider>();
				// Only the crate is kinematic. The box stays loose.
				body.AddComponent<Rigidbody>().isKinematic = name == "crate";
			}
		}
	}

	static MonoBehaviour Add(GameObject go, Type type)
	{
		var s = Fill((MonoBehaviour)go.AddComponent(type));
		switch (s)
		{
			case AnimChangeScene a: a.TargetScene = "Scene2"; break;
			case GoToSceneTrigger g: g.targetScene = "Scene6"; break;
			case CarScript c: c.cathands.Play("hands"); break;
			case ColourCycle: go.AddComponent<Text>(); break;
			// DyingKitten also gets a ThirdPersonController on the same object.
			case DyingKitten d: d.speeddecay = 0.5f; Add(go, typeof(ThirdPersonController)); break;
			case ThirdPersonController t: t.jumpForce = 3; go.AddComponent<CharacterController>(); break;
			case SuckleScript k:
				k.nextScene = "Scene5";
				// The selection texts are moved under an inactive "selection" object.
				var selection = new GameObject("selection") { activeSelf = false };
				foreach (var text in k.selectionTexts) text.transform.parent = selection.transform;
				break;
		}
		return s;
	}

	// Every empty field gets an object named after it: clips, objects, components, arrays of them.
	static MonoBehaviour Fill(MonoBehaviour s)
	{
		// Fields that already hold a value are kept. Only null fields are filled.
		foreach (var f in s.GetType().GetFields().Where(f => f.GetValue(s) == null))
		{
			var t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (t != typeof(AudioClip) && t != typeof(GameObject) && !t.IsSubclassOf(typeof(Component))) continue;
			if (!f.FieldType.IsArray) { f.SetValue(s, Make(t, f.Name)); continue; }
			// Arrays get 6 items on SuckleScript and 3 on every other script.
			var items = Array.CreateInstance(t, s is SuckleScript ? 6 : 3);
			for (int i = 0; i < items.Length; i++) items.SetValue(Make(t, $"{f.Name}[{i}]"), i);
			f.SetValue(s, items);
		}
		return s;
	}

	static object Make(Type type, string name)
	{
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		var go = new GameObject(name) { activeSelf = !hidden.Contains(name.Split('[')[0]) };
		return type == typeof(GameObject) ? go : go.AddComponent(type);
	}

	// A line: buttons and keys pressed, Horizontal=V, Vertical=V, enter:NAME[@OBJECT], send:METHOD, hit:OBJECT.
	public static void Frame(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Engine.Frame(words, () =>
		{
			foreach (var word in words.Where(w => w.Contains(':')))
			{
				// "enter:Player@food1" splits to ["enter", "Player", "food1"]. Without "@", the
				// target is null and every object gets the message.
				var part = word.Split(':', '@');
				if (part[0] == "send") Engine.Send(part[1]);
				if (part[0] == "hit") Engine.Send("OnControllerColliderHit", new ControllerColliderHit { collider = GameObject.Find(part[1]).GetComponent<Collider>(), moveDirection = watched.forward }, watched.gameObject);
				if (part[0] == "enter") Engine.Send("OnTriggerEnter", new GameObject(part[1]).AddComponent<Collider>(), part.Length > 2 ? GameObject.Find(part[2]) : null);
			}
		});
		var now = Where();
		// A position line is printed only when position or rotation changed since the last one.
		if (now != shown) Engine.Log(shown = now);
	}

	static string Where() => $"at {watched.position} rot {watched.localEulerAngles}";
}
