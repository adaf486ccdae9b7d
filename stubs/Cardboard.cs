// Stand-in for the Cardboard SDK: the host sets CardboardTriggered for the frame of a trigger pull.
public class Cardboard
{
	public static Cardboard SDK = new ();
	public bool CardboardTriggered;
}
