/*
 * Runs the gaze-driven Cardboard menu. After a one-second delay, a trigger press opens the
 * purchase panel. From the next frame on, a ray along the head's forward direction greys whichever
 * tagged button it hits. A trigger press on that button starts mission one, unlocks or buys
 * levels, or reloads the scene with another mission, carried over through the static
 * CrossZoom.mission.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class StartGame:MonoBehaviour
{
	public	GameObject	CardbrdHead;
	
	public	GameObject MenuCardboard;
	
	public	GameObject	GameCardboard;
	
	public	GameObject	Gun;
	
	public	GameObject	UI;
	
	public	GameObject	crosshair;
	
	public	GameObject	Free;
	public	GameObject	Paid;
	
	public	GameObject	aboutgame;
	
	public	GameObject	TAPTO;

	public	GameObject	Mission1srn;
	public	GameObject	Mission2srn;
	public	GameObject	Mission3srn;
	public	GameObject	Mission4srn;
	public	GameObject	Mission5srn;
	
	bool	gameinfo;
	
	public	static bool	OtherApps;
	
	public	Text missiontext;
	
	public	GameObject	Hitedobj;
	
	bool	about;
	
	public	static bool GameStarted1;

	public	GameObject Bought;

	/// <summary>
	/// Static fields keep their values across the scene reloads below, so this one-second startup
	/// delay runs only once per session, not after each mission pick.
	/// </summary>
	public	static bool GameStarted = true;
	/// <summary>
	/// A value of 1 shows the Bought panel and makes the "0.99$" button unlock levels directly. A
	/// value of 0 shows Paid and starts a store purchase instead.
	/// </summary>
	int purchased =1;

	void	Start ()
	{
		// Mission 6 hides the gun and keeps the menu UI; any other mission hides the UI and
		// crosshair.
		if (CrossZoom.mission == 6) {
			Gun.SetActive (false);	
		} else {
			UI.SetActive (false);
			crosshair.SetActive (false);
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public	void	newGame ()
	{
		CrossZoom.mission = 1;
		// Reloads the current scene; the static mission value survives the reload and is read by
		// other scripts in their Start.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public	void	ContinueGame ()
	{
		Bought.SetActive(false);
		Paid.SetActive (false);
		Free.SetActive (false);
		Mission2srn.SetActive (true);
		Mission3srn.SetActive (true);
		Mission4srn.SetActive (true);
		Mission5srn.SetActive (true);
	}
	
	IEnumerator	WaittoRay ()
	{
		yield return new WaitForEndOfFrame ();
		gameinfo = true;
	}

	IEnumerator waittoclick()
	{
		yield return new WaitForSeconds(1);
		GameStarted1 = true;
		GameStarted = false;
	}

	void	Update ()
	{
		
		// A new waittoclick starts every frame while this stays true; the first to finish, one
		// second later, clears it, and trigger presses are ignored until then.
		if (GameStarted==true) {
			StartCoroutine (waittoclick ());
		}
		if(GameStarted1 == true){
		if (Cardboard.SDK.CardboardTriggered && gameinfo==false) {
			if (purchased==1)															
			{
					Bought.SetActive(true);
			}						 
			else
			{
				Paid.SetActive (true);

			}
			TAPTO.SetActive (false);
			aboutgame.SetActive (false);
			Free.SetActive (true);										
			// gameinfo turns true only at the end of this frame, so the press that opened the
			// panel is not also taken as a button press by the raycast below.
			StartCoroutine (WaittoRay ());
		}
		RaycastHit hit;
		
		Ray ray1 = new Ray (transform.position, CardbrdHead.transform.forward);
		
		Debug.DrawRay (transform.position, (CardbrdHead.transform.forward) * 4);
		
		if (gameinfo == true) {
			// Only hits within 8 units count; the debug line drawn above is 4 units long.
			if (Physics.Raycast (ray1, out hit, 8)) {
				if (hit.collider.tag == "Free") {
					hit.collider.gameObject.GetComponent<RawImage> ().color = Color.grey;

					if (Cardboard.SDK.CardboardTriggered) {
						newGame ();
					}
					Hitedobj = hit.collider.gameObject;
				}
				if (hit.collider.tag == "0.99$") {
					hit.collider.gameObject.GetComponent<RawImage> ().color = Color.grey;
					if (Cardboard.SDK.CardboardTriggered) {
						if(purchased==0)
						{
						GoogleIAB.purchaseProduct("tehran_unlock_levels");	 
						}
						else
						{
						ContinueGame();
						}
					}
					Hitedobj = hit.collider.gameObject;
				}


				if (hit.collider.tag == "Mission2") {			
					if (Cardboard.SDK.CardboardTriggered) {
						CrossZoom.mission = 2;
						Application.LoadLevel(Application.loadedLevel);
					}
					
					hit.collider.gameObject.GetComponent<RawImage> ().color = Color.grey;
					Hitedobj = hit.collider.gameObject;
				}
				if (hit.collider.tag == "Mission3") {
					if (Cardboard.SDK.CardboardTriggered) {
						CrossZoom.mission = 3;
						Application.LoadLevel(Application.loadedLevel);
					}
					
					hit.collider.gameObject.GetComponent<RawImage> ().color = Color.grey;
					Debug.Log (3);
					Hitedobj = hit.collider.gameObject;
				}
				if (hit.collider.tag == "Mission4") {
					if (Cardboard.SDK.CardboardTriggered) {
						CrossZoom.mission = 4;
						Application.LoadLevel(Application.loadedLevel);
					}
					
					hit.collider.gameObject.GetComponent<RawImage> ().color = Color.grey;
					Debug.Log (4);
					Hitedobj = hit.collider.gameObject;
				}
				if (hit.collider.tag == "Mission5") {
					if (Cardboard.SDK.CardboardTriggered) {
						CrossZoom.mission = 5;
						Application.LoadLevel(Application.loadedLevel);
					}
					
					hit.collider.gameObject.GetComponent<RawImage> ().color = Color.grey;
					Debug.Log (5);
					Hitedobj = hit.collider.gameObject;
				}
				if (hit.collider.tag == "2-4lvl") {
					if (Cardboard.SDK.CardboardTriggered) {						
						ContinueGame();
					}					
					hit.collider.gameObject.GetComponent<RawImage> ().color = Color.grey;
					Debug.Log (5);
					Hitedobj = hit.collider.gameObject;
				}
				
				
				
			} else {
				// On a miss, the last gazed button returns to white; Hitedobj must already refer
				// to an object with a RawImage.
				Hitedobj.GetComponent<RawImage> ().color = Color.white;
			}
		}
		}
	}
}
