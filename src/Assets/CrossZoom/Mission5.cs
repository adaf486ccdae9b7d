/*
 * Moves the two mission-five soldiers, told apart by object name, to random marker objects. Each
 * soldier sets a shared static flag while inside a "Point mis5" trigger, and once both flags are
 * set, waittogo sends it to a random Point. Update handles the CrossZoom flee and death states,
 * and an "EndPoint" trigger fails the mission and restarts it.
 */
using UnityEngine;
using System.Collections;

public class Mission5 : MonoBehaviour
{
	GameObject target;

	GameObject target1;

	GameObject RunPoint;

	NavMeshAgent CivilAgent;

	Animator CivilAnim;

	/// <summary>
	/// Static, so both soldier instances see each other's arrival; each flag is cleared in Start by
	/// the soldier that owns it.
	/// </summary>
	static bool spy;

	static bool spy1;
	public GameObject missionfailed;
	public GameObject missionfailedbig;

	void	Start ()
	{
		CivilAgent = GetComponent<NavMeshAgent> ();
		CivilAnim =  GetComponent<Animator> ();

		if (gameObject.name == "Model_Hero_Soldier_low") {
			spy = false;
			// Integer Random.Range excludes its upper bound, so this picks Point2 or Point3, and
			// the marker below is Mission511 to Mission513.
			RunPoint = GameObject.Find ("Point" + Random.Range (2, 4));
			target = GameObject.Find ("Mission51" + Random.Range (1, 4));
			target.GetComponent<Collider> ().enabled = true;
			GetComponent<NavMeshAgent> ().SetDestination (target.transform.position);

		}

		if (gameObject.name == "Model_Soldier_02_low") {
			spy1 = false;
			RunPoint = GameObject.Find ("Point" + Random.Range (2, 4));
			target1= GameObject.Find ("Mission52" +Random.Range (1, 4));
			target1.GetComponent<Collider> ().enabled = true;
			GetComponent<NavMeshAgent> ().SetDestination (target1.transform.position);
		}
		
	}

	// Update is called once per frame
	void	Update ()
	{
if (CrossZoom.Run == true && CrossZoom.Dead == false){
			CivilAgent.speed = 4;
			CivilAnim.Play("Move_Sprint450");
			CivilAgent.SetDestination (RunPoint.transform.position);
		
		}

		if (CrossZoom.Dead == true){
			CivilAgent.Stop ();
		}
	}

	void	OnTriggerStay (Collider other)
	{
		if ((other.gameObject.tag == "Point mis5")&&(went==false)) {
			GetComponent<Animator> ().Play ("Idle_Combat_Shoulders");
			if (gameObject.name == "Model_Hero_Soldier_low") {
				spy = true;
				StartCoroutine (waittogo ());
			}
			if (gameObject.name == "Model_Soldier_02_low") {
				spy1 = true;
				StartCoroutine (waittogo ());
			}
		}
	}

	bool went;

	void	OnTriggerEnter (Collider other)
	{
		// Unity sends trigger messages to disabled behaviours as well, so the enabled check keeps
		// an inactive Mission5 from failing the mission.
		if ((other.gameObject.tag == "EndPoint") && (GetComponent<Mission5>().enabled == true)) {
			Debug.Log ("46454");
			if(CrossZoom.Zoomed1 == true){
				missionfailed.SetActive(true);
			}else{
				missionfailedbig.SetActive(true);
			}
			StartCoroutine (CrossZoom.Restart ());
		}
	}

	IEnumerator waittogo ()
	{
		// Runs once per soldier: went blocks repeats from later OnTriggerStay calls, and the new
		// destination is Point2 to Point6.
		if ((spy == true) && (spy1 == true)&&(went==false)) {
			went=true;
			yield return new WaitForSeconds(0);
			target = GameObject.Find ("Point" + Random.Range (2, 7));
			GetComponent<NavMeshAgent> ().SetDestination (target.transform.position);
		
			GetComponent<Animator> ().Play ("Move_Walk225");
		}
	}
}
