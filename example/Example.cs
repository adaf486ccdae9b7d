// The start: plays Unity's part for CrossZoom's one level, and the player's.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// The index picks the script in Build: 0 to 3 get Mission1 to Mission4, and 4 and 5 both get
	/// Mission5.
	/// </summary>
	public static readonly string[] Models = { "Model_Badguy_low", "Model_Oldguy_low", "Model_Pilot_low", "Model_Sidekick_low", "Model_Hero_Soldier_low", "Model_Soldier_02_low" };

	public	static StartGame	Menu;

	/// <summary>
	/// Each button's x comes from the count at its creation, so the first stands at -4.5 and the
	/// seventh at 4.5.
	/// </summary>
	public	static List<GameObject>	Buttons = new ();

	/// <summary>
	/// A non-null tag also adds a Collider for the stub's raycasts and touch checks; null leaves
	/// the object Untagged without one.
	/// </summary>
	static GameObject Add (string name, float x = 0, float y = 0, float z = 0, string tag = null, bool shown = true)
	{
		var gameObject = new GameObject (name) { tag = tag ?? "Untagged" };
		gameObject.transform.position = new Vector3 (x, y, z);
		if (tag != null)
			gameObject.AddComponent<Collider> ();
		gameObject.SetActive (shown);
		return gameObject;
	}

	static GameObject Button (string tag)
	{
		var button = Add (tag, Buttons.Count * 1.5f - 4.5f, 10, -35, tag, false);
		button.AddComponent<RawImage> ();
		Buttons.Add (button);
		return button;
	}

	public static void Build ()
	{
		Console.WriteLine ("level loads, mission " + CrossZoom.mission);
		// A half circle of radius 10 with one point per 30 degrees: i 0 gives (-10, 0, 0), i 3
		// gives (0, 0, -10) and i 6 gives (10, 0, 0).
		for (int i = 0; i < 7; i++)
			Add ("Point" + (i + 1), -10 * MathF.Cos (i * MathF.PI / 6), 0, -10 * MathF.Sin (i * MathF.PI / 6), "Point");
		// i / 3 picks the row and x, and i % 3 the z step, so i 4 makes Mission522 at (0.6, 0,
		// 60.0); the stub's rays and touch checks skip their disabled colliders.
		for (int i = 0; i < 6; i++)
			Add ("Mission5" + (1 + i / 3) + (1 + i % 3), i < 3 ? -0.6f : 0.6f, 0, 59.7f + 0.3f * (i % 3), "Point mis5").GetComponent<Collider> ().enabled = false;
		Add ("EndPoint", 0, 0, 58.8f, "EndPoint");
		// Hidden, so GameObject.Find misses them until they are shown; Main's loop relies on that.
		var failed = Add ("missionfailed", shown: false);
		var failedbig = Add ("missionfailedbig", shown: false);
		for (int i = 0; i < 6; i++)
		{
			var model = Add (Models[i], i < 4 ? i - 1.5f : i * 1.2f - 5.4f, 0, i < 4 ? 0 : 70, "Untagged");
			model.AddComponent<NavMeshAgent> ();
			model.AddComponent<Animator> ();
			model.AddComponent<Optimaze> ();
			MonoBehaviour script = i switch { 0 => model.AddComponent<Mission1> (), 1 => model.AddComponent<Mission2> (), 2 => model.AddComponent<Mission3> (),
				3 => model.AddComponent<Mission4> (), _ => model.AddComponent<Mission5> () };
			// Disabled scripts get neither Start nor Update from Engine.Step, while Optimaze stays
			// enabled.
			script.enabled = false;
			if (script is Mission5 mission5)
				(mission5.missionfailed, mission5.missionfailedbig) = (failed, failedbig);
		}
		var player = Add ("Player");
		// PlayerPoint1 to 5 sit at z 10 to 50; PlayerPoint6 at z -40 is five behind the button row
		// at z -35.
		player.AddComponent<PlayerPos> ().PlayerPoints = Enumerable.Range (1, 6).Select (i => Add ("PlayerPoint" + i, 0, 10, i < 6 ? 10 * i : -40)).ToArray ();
		// Build runs on every reload, so the old buttons go before new ones are counted.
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
		// Ten 0.1-second steps per second, so 1.5 gives 15 steps.
		for (int frame = 0; frame < seconds * 10; frame++)
			Engine.Step (0.1f);
	}

	public static void Pull ()
	{
		Cardboard.SDK.CardboardTriggered = true;
		Engine.Step (0.1f);
		Cardboard.SDK.CardboardTriggered = false;
	}

	// Where a hidden button stands is empty space; an unknown tag looks up.
	public static void LookAt (string tag)
	{
		var button = Buttons.FirstOrDefault (b => b.tag == tag);
		// Aims from the player rather than the head and leaves the vector unnormalized; the stub's
		// Physics.Raycast normalizes it.
		Menu.CardbrdHead.transform.forward = button == null ? new Vector3 (0, 1, 0) : button.transform.position - Menu.transform.position;
	}

	// Looks, pulls, and lets a level that this reloads start.
	public static void Play (string tag)
	{
		LookAt (tag);
		Engine.Step (0.1f);
		Pull ();
		// LoadLevel only flags Engine.reload, so this step rebuilds the level and starts its
		// scripts.
		Engine.Step (0.1f);
	}

	/// <summary>
	/// Find skips hidden objects, so the model must be active.
	/// </summary>
	public static string Enabled (string model) => string.Join (" ", GameObject.Find (model).GetComponents<MonoBehaviour> ().Where (b => b.enabled).Select (b => b.GetType ().Name));

	public static bool Grey (GameObject button) => button.GetComponent<RawImage> ().color == Color.grey;

	static void Print (string step)
	{
		var shown = Buttons.Where (b => b.activeSelf).Select (b => b.tag + (Grey (b) ? " (grey)" : ""));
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
		GameObject shownFailure = null;
		for (int frame = 1; frame <= 600; frame++)
		{
			Engine.Step (0.1f);
			var failure = GameObject.Find ("missionfailed") ?? GameObject.Find ("missionfailedbig");
			// shownFailure follows every change, null included, but only a newly shown object is
			// printed.
			if (failure != shownFailure && (shownFailure = failure) != null)
				Console.WriteLine (failure.name + " shows");
			// Every 100 steps, that is every 10 seconds; frame / 10 gives whole seconds.
			if (frame % 100 == 0)
				foreach (var model in Models.Select (GameObject.Find))
					Console.WriteLine ($"{frame / 10} s: {model.name} at {model.transform.position}, {model.GetComponent<Animator> ().state}, {Enabled (model.name)}");
		}
	}
}
