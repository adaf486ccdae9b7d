// Stand-in for the Cardboard SDK's device, which isn't here: the host sets CardboardTriggered
// for the one frame in which the player pulls the trigger.
public class Cardboard
{
	public static Cardboard SDK = new ();
	public bool CardboardTriggered;
}
