/*
 * Gives scene characters a default wander: each walks to a random Point, pauses ten seconds on
 * reaching a "Point" trigger, then heads to Point2 or Point3. While CrossZoom.Run is set, it
 * sprints to a RunPoint fixed at Start. At Start, the character named for the current
 * CrossZoom.mission hands control to that mission's script instead.
 */
using UnityEngine;
using System.Collections;

public class Optimaze : MonoBehaviour
{
	GameObject target;
	
	GameObject RunPoint;
	
	NavMeshAgent CivilAgent;
	
	Animator CivilAnim;

	void	Start ()
	{	
		RunPoint = GameObject.Find ("Point" + Random.Range (2, 5));
		CivilAgent = GetComponent<NavMeshAgent> ();
		CivilAnim =  GetComponent<Animator> ();

		if (CrossZoom.mission == 1) {
			if(gameObject.name == "Model_Badguy_low"){
				GetComponent<Mission1>().enabled =true;
				// Disabling this script stops its Update, but the rest of Start still runs, so the
				// handed-off character still gets the random destination below once.
				GetComponent<Optimaze>().enabled =false;
			}

		}

		if (CrossZoom.mission == 2) {
			if(gameObject.name == "Model_Oldguy_low"){
				GetComponent<Mission2>().enabled =true;
				GetComponent<Optimaze>().enabled =false;
			}
			
		}

		if (CrossZoom.mission == 3) {
			if(gameObject.name == "Model_Pilot_low"){
				GetComponent<Mission3>().enabled =true;
				GetComponent<Optimaze>().enabled =false;
			}
			
		}
		
		if (CrossZoom.mission == 4) {
			if(gameObject.name == "Model_Sidekick_low"){
				GetComponent<Mission4>().enabled =true;
				GetComponent<Optimaze>().enabled =false;
			}
			
		}

		if (CrossZoom.mission == 5) {
			if(gameObject.name == "Model_Hero_Soldier_low"){
				GetComponent<Mission5>().enabled =true;
				GetComponent<Optimaze>().enabled =false;
			}
			if(gameObject.name == "Model_Soldier_02_low"){
				GetComponent<Mission5>().enabled =true;
				GetComponent<Optimaze>().enabled =false;
			}
			
		}




		// Picks Point1 to Point7, because the upper bound of integer Random.Range is excluded.
		target = GameObject.Find ("Point" + Random.Range (1, 8));
		GetComponent<NavMeshAgent> ().SetDestination (target.transform.position);

	}
	
	// Update is called once per frame
	void	Update ()
	{
		if (CrossZoom.Run == true)
		{
			CivilAgent.speed = 4;
			CivilAnim.Play("Move_Sprint450");
			CivilAgent.SetDestination (RunPoint.transform.position);
			
		}
	}

	void	OnTriggerEnter (Collider other)
	{
		// Trigger messages also reach disabled behaviours in Unity, so the enabled check keeps
		// handed-off characters from running waittowalk.
		if ((other.gameObject.tag == "Point") &&(enabled == true))
		{
			StartCoroutine(waittowalk());
		}
	}

	IEnumerator waittowalk ()
	{
		GetComponent<Animator> ().Play ("Idle_Combat_Shoulders");
		yield return new WaitForSeconds(10);
		target = GameObject.Find ("Point" + Random.Range (2, 4));
		GetComponent<NavMeshAgent> ().SetDestination (target.transform.position);
		
		GetComponent<Animator> ().Play ("Move_Walk225");

	}
}
