using UnityEngine;

/// <summary>
/// The score script's flags that the level scripts read and write: the clock holds while isPausee
/// is true, and haha is cleared when a level's failure panel shows.
/// </summary>
public class Score : MonoBehaviour 
{
	public static bool isPausee;
	public static bool haha;
}
