/*
 * Shared static state that outlives level reloads; Restart waits three seconds, clears Run and
 * Dead, then reloads the current level.
 */
using UnityEngine;
using System.Collections;

public class CrossZoom : MonoBehaviour
{
	public	static int	mission = 6;

	public	static bool	Run;
	public	static bool	Dead;
	public	static bool	Zoomed1;

	public	static IEnumerator	Restart ()
	{
		yield return new WaitForSeconds (3);
		Run = false;
		Dead = false;
		Application.LoadLevel (Application.loadedLevel);
	}
}
