/*
 * Places this object at the current mission's spawn point: mission n uses PlayerPoints[n-1].
 */
using UnityEngine;

public class PlayerPos : MonoBehaviour
{
	public	GameObject[]	PlayerPoints;
	
	void	Start ()
	{
		transform.position = PlayerPoints [CrossZoom.mission - 1].transform.position;
	}
	
	void	Update ()
	{
		
	}
}
