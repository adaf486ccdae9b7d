/*
 * Drives the stub engine through Example.Build to check the menu, mission choice, crowd and
 * soldier movement, and which model scripts are enabled. Load resets the statics that outlive a
 * reload, sets the mission, rebuilds the level and takes one step so that enabled scripts have
 * started. Each step is 0.1 s, and Until allows a condition up to 300 steps, 30 s, before failing
 * the test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so its tests run one at a time.
public class GameTests
{
	/// <summary>
	/// Read anew each time, since Build replaces it on every load.
	/// </summary>
	static StartGame Menu => Example.Menu;

	static void Load (int mission)
	{
		CrossZoom.mission = mission;
		// These statics outlive Engine.Load, so without this one test's flags would carry into the
		// next.
		CrossZoom.Run = CrossZoom.Dead = CrossZoom.Zoomed1 = StartGame.GameStarted1 = false;
		StartGame.GameStarted = true;
		Engine.loader = Example.Build;
		Engine.Load ();
		Engine.Step (0.1f);
	}

	static void OpenMenu ()
	{
		Load (6);
		Example.Frames (1.5f);
		Example.Pull ();
	}

	static GameObject Find (string name) => GameObject.Find (name);

	/// <summary>
	/// Tags come in creation order, which the array comparisons depend on.
	/// </summary>
	static string[] Shown () => Example.Buttons.Where (b => b.activeSelf).Select (b => b.tag).ToArray ();

	/// <summary>
	/// An exact match with one of the points numbered first to last, so 2 and 3 check Point2 and
	/// Point3.
	/// </summary>
	static bool AtPoint (Vector3 position, int first, int last) => Enumerable.Range (first, last - first + 1).Any (i => Find ("Point" + i).transform.position == position);

	static void Until (Func<bool> done)
	{
		for (int frame = 0; frame < 300 && !done (); frame++)
			Engine.Step (0.1f);
		Assert.True (done ());
	}

	[Fact]
	public void TriggerOpensMenuAfterFirstSecondThenGazeGreysButtons ()
	{
		Load (6);
		Example.LookAt ("Free");
		// A pull straight after loading shows no button; a pull after a further second shows Free
		// and 2-4lvl.
		Example.Pull ();
		Assert.Empty (Shown ());
		Example.Frames (1);
		Example.Pull ();
		Assert.Equal (new[] { "Free", "2-4lvl" }, Shown ());
		Assert.False (Menu.TAPTO.activeSelf || Menu.aboutgame.activeSelf || Example.Grey (Menu.Free));
		// Free greys one step after the menu shows, with the gaze still on it from before the
		// first pull.
		Engine.Step (0.1f);
		Assert.True (Example.Grey (Menu.Free));
		Example.LookAt ("nowhere");
		Engine.Step (0.1f);
		Assert.False (Example.Grey (Menu.Free));
	}

	[Fact]
	public void LevelStartsInMenuThenFreeStartsMissionOne ()
	{
		// Zeroed so the later assertion proves something in the level set NeverSleep.
		Screen.sleepTimeout = 0;
		OpenMenu ();
		Assert.Equal ((false, true, true, SleepTimeout.NeverSleep), (Menu.Gun.activeSelf, Menu.UI.activeSelf, Menu.crosshair.activeSelf, Screen.sleepTimeout));
		Example.Play ("Free");
		Assert.Equal ((1, true, false, false, Find ("PlayerPoint1").transform.position), (CrossZoom.mission, Menu.Gun.activeSelf, Menu.UI.activeSelf, Menu.crosshair.activeSelf, Menu.transform.position));
	}

	[Fact]
	public void ContinueShowsMissionButtonsThatLoadTheirMission ()
	{
		for (int mission = 2; mission <= 5; mission++)
		{
			// Each pass reloads the menu; 0.99$ and 2-4lvl both lead to the same four mission
			// buttons.
			OpenMenu ();
			Menu.Paid.SetActive (true); // else shown only when purchased is 0
			Example.Play (mission == 2 ? "0.99$" : "2-4lvl");
			Assert.Equal (new[] { "Mission2", "Mission3", "Mission4", "Mission5" }, Shown ());
			Example.Play ("Mission" + mission);
			Assert.Equal ((mission, Find ("PlayerPoint" + mission).transform.position), (CrossZoom.mission, Menu.transform.position));
		}
	}

	[Fact]
	public void CrowdWalksToPointsIdlesWalksOnAndRuns ()
	{
		Load (6);
		var agent = Find ("Model_Badguy_low").GetComponent<NavMeshAgent> ();
		var animator = agent.GetComponent<Animator> ();
		Assert.True (AtPoint (agent.destination, 1, 7));
		Until (() => animator.state == "Idle_Combat_Shoulders");
		var arrived = Engine.time;
		Until (() => animator.state == "Move_Walk225");
		// Rounded, the idle lasts 10 s before the next walk, which targets Point2 or Point3.
		Assert.Equal ((10f, true), (MathF.Round (Engine.time - arrived), AtPoint (agent.destination, 2, 3)));
		CrossZoom.Run = true;
		Engine.Step (0.1f);
		Assert.Equal ((4f, "Move_Sprint450", true), (agent.speed, animator.state, AtPoint (agent.destination, 2, 4)));
	}

	[Fact]
	public void MissionHandsItsModelToItsScript ()
	{
		for (int mission = 1; mission <= 6; mission++)
		{
			Load (mission);
			// For mission m, model i shows Mission m when min(i + 1, 5) is m and Optimaze
			// otherwise, so mission 5 matches both soldiers and mission 6 matches no model.
			Assert.Equal (Example.Models.Select ((name, i) => Math.Min (i + 1, 5) == mission ? "Mission" + mission : "Optimaze"), Example.Models.Select (Example.Enabled));
		}
	}

	[Fact]
	public void SoldiersMeetWalkOnRunStopAndFailMissionAtEndPoint ()
	{
		NavMeshAgent hero = null;
		// hero is kept outside the loop, so afterwards it holds the second level's soldier.
		for (int level = 0; level < 2; level++) // and again after a reload
		{
			Load (5);
			hero = Find ("Model_Hero_Soldier_low").GetComponent<NavMeshAgent> ();
			var soldier = Find ("Model_Soldier_02_low").GetComponent<Animator> ();
			soldier.transform.position += new Vector3 (0, 0, 20); // comes later
			Until (() => hero.transform.position == hero.destination);
			Example.Frames (2);
			Assert.Equal ((hero.destination, "Idle_Combat_Shoulders"), (hero.transform.position, hero.GetComponent<Animator> ().state));
			Until (() => hero.GetComponent<Animator> ().state == "Move_Walk225");
			Assert.Equal (("Move_Walk225", true), (soldier.state, AtPoint (hero.destination, 2, 6)));
		}
		Until (() => Find ("missionfailedbig") != null);
		CrossZoom.Run = true;
		Engine.Step (0.1f);
		Assert.Equal ((4f, "Move_Sprint450", true), (hero.speed, hero.GetComponent<Animator> ().state, AtPoint (hero.destination, 2, 3)));
		// With Dead set, the hero is expected to stay put for a second, then a reload brings new
		// objects with mission 5 kept and Run and Dead cleared.
		CrossZoom.Dead = true;
		Engine.Step (0.1f);
		var stopped = hero.transform.position;
		Example.Frames (1);
		Assert.Equal ((hero.gameObject, stopped), (Find ("Model_Hero_Soldier_low"), hero.transform.position));
		Until (() => Find ("Model_Hero_Soldier_low") != hero.gameObject);
		Assert.Equal ((5, false, false), (CrossZoom.mission, CrossZoom.Run, CrossZoom.Dead));
		CrossZoom.Zoomed1 = true;
		Until (() => Find ("missionfailed") != null);
	}
}
