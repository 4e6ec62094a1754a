using UnityEngine;

/// <summary>
/// The player's status script. Next and Continue reset died to 0, and a level's failure panel stays
/// hidden while died equals that level's number.
/// </summary>
public class Status5 : MonoBehaviour 
{
	public static int died;
}
