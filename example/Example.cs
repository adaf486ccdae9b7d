// The start: plays Unity's part for CrossZoom's one level, and the player's.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	public static readonly (string name, Type script)[] Models =
	{
		("Model_Badguy_low", typeof (Mission1)), ("Model_Oldguy_low", typeof (Mission2)), ("Model_Pilot_low", typeof (Mission3)),
		("Model_Sidekick_low", typeof (Mission4)), ("Model_Hero_Soldier_low", typeof (Mission5)), ("Model_Soldier_02_low", typeof (Mission5))
	};

	public	static StartGame	Menu;

	public	static List<GameObject>	Buttons = new ();

	static GameObject Add (string name, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		var gameObject = new GameObject (name);
		gameObject.transform.position = new Vector3 (x, y, z);
		if (tag != null)
		{
			gameObject.tag = tag;
			gameObject.AddComponent<Collider> ();
		}
		return gameObject;
	}

	static GameObject Button (string tag)
	{
		var button = Add (tag, Buttons.Count * 1.5f - 4.5f, 10, -35, tag);
		button.AddComponent<RawImage> ();
		button.SetActive (false);
		Buttons.Add (button);
		return button;
	}

	// The scene loader: builds the level as its scene holds it.
	public static void Build ()
	{
		Console.WriteLine ("level loads, mission " + CrossZoom.mission);
		for (int i = 0; i < 7; i++)
			Add ("Point" + (i + 1), 10 * MathF.Cos (MathF.PI * (1 + i / 6f)), 0, 10 * MathF.Sin (MathF.PI * (1 + i / 6f)), "Point");
		for (int i = 1; i <= 3; i++)
		{
			Add ("Mission51" + i, -0.6f, 0, 59.4f + 0.3f * i, "Point mis5").GetComponent<Collider> ().enabled = false;
			Add ("Mission52" + i, 0.6f, 0, 59.4f + 0.3f * i, "Point mis5").GetComponent<Collider> ().enabled = false;
		}
		Add ("EndPoint", 0, 0, 58.8f, "EndPoint");
		var failed = Add ("missionfailed");
		var failedbig = Add ("missionfailedbig");
		failed.SetActive (false);
		failedbig.SetActive (false);
		for (int i = 0; i < Models.Length; i++)
		{
			var model = Add (Models[i].name, i < 4 ? i - 1.5f : i * 1.2f - 5.4f, 0, i < 4 ? 0 : 70, "Untagged");
			model.AddComponent<NavMeshAgent> ();
			model.AddComponent<Animator> ();
			model.AddComponent<Optimaze> ();
			var script = (MonoBehaviour)model.AddComponent (Models[i].script);
			script.enabled = false;
			if (script is Mission5 mission5)
			{
				mission5.missionfailed = failed;
				mission5.missionfailedbig = failedbig;
			}
		}
		var player = Add ("Player");
		player.AddComponent<PlayerPos> ().PlayerPoints = Enumerable.Range (1, 6).Select (i => Add ("PlayerPoint" + i, 0, 10, i < 6 ? 10 * i : -40)).ToArray ();
		Buttons.Clear ();
		Menu = player.AddComponent<StartGame> ();
		Menu.CardbrdHead = Add ("CardbrdHead");
		Menu.Gun = Add ("Gun");
		Menu.UI = Add ("UI");
		Menu.crosshair = Add ("crosshair");
		Menu.TAPTO = Add ("TAPTO");
		Menu.aboutgame = Add ("aboutgame");
		Menu.Hitedobj = Menu.Free = Button ("Free");
		Menu.Paid = Button ("0.99$");
		Menu.Bought = Button ("2-4lvl");
		Menu.Mission2srn = Button ("Mission2");
		Menu.Mission3srn = Button ("Mission3");
		Menu.Mission4srn = Button ("Mission4");
		Menu.Mission5srn = Button ("Mission5");
	}

	public static void Frames (float seconds)
	{
		for (int frame = 0; frame < seconds * 10; frame++)
			Engine.Step (0.1f);
	}

	public static void Pull ()
	{
		Cardboard.SDK.CardboardTriggered = true;
		Engine.Step (0.1f);
		Cardboard.SDK.CardboardTriggered = false;
	}

	// Looks at the shown button with that tag, else at empty space, then pulls the trigger.
	public static void Play (string tag)
	{
		var button = Buttons.FirstOrDefault (b => b.activeSelf && b.tag == tag);
		Menu.CardbrdHead.transform.forward = button == null ? new Vector3 (0, 1, 0) : (button.transform.position - Menu.transform.position).normalized;
		Engine.Step (0.1f);
		Pull ();
	}

	static void Print (string step)
	{
		var shown = Buttons.Where (b => b.activeSelf).Select (b => b.tag + (b.GetComponent<RawImage> ().color == Color.grey ? " (grey)" : ""));
		Console.WriteLine ($"{step}: mission {CrossZoom.mission}, buttons shown: {string.Join (", ", shown)}");
	}

	static void Main (string[] steps)
	{
		Engine.loader = Build;
		Engine.Load ();
		Frames (1.5f);
		Pull ();
		Print ("trigger");
		foreach (var step in steps)
		{
			Play (step);
			Print (step);
		}
		var playing = new Dictionary<string, string> ();
		for (int frame = 1; frame <= 600; frame++)
		{
			Engine.Step (0.1f);
			foreach (var (name, script) in Models)
			{
				var model = GameObject.Find (name);
				var state = model.GetComponent<Animator> ().state;
				var enabled = model.GetComponent<Optimaze> ().enabled ? "Optimaze" : script.Name;
				if (frame % 100 == 0 || state != null && state != playing.GetValueOrDefault (name))
					Console.WriteLine ($"{frame / 10f:0.0} s: {name} at {model.transform.position}, {state}, {enabled}");
				playing[name] = state;
			}
			var failure = new[] { "missionfailed", "missionfailedbig" }.FirstOrDefault (failed => GameObject.Find (failed) != null);
			if (failure != null && failure != playing.GetValueOrDefault ("failure"))
				Console.WriteLine (failure + " shows");
			playing["failure"] = failure;
		}
	}
}
