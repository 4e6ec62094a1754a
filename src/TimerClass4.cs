/*
 * Runs a 135-second countdown for one level and draws the timer and the end-of-level panels with
 * Unity's immediate-mode GUI. Update lowers the static myTimer while Score.isPausee is false and
 * splits it into minutes, seconds and hundredths for OnGUI to print. Success starts when the
 * static enemyLength equals 12, which schedules lateaye to set next two seconds later. Failure is
 * a timer at zero while Status5.died is not 8. Both panels swap the player for the cam object and
 * offer buttons that load the next scene through load, reload this scene or return to scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimerClass4 : MonoBehaviour 
{
	/// <summary>
	/// Static, so it survives the scene reload requested by the retry button; Start clears it again
	/// in the reloaded scene.
	/// </summary>
	public static bool levelRestart;
	public  GameObject player;
	public static int enemyLength;
	public static float myTimer;
	public Texture timerframe;
	public bool isGameOver;
	public string textTime;
	private int minutes;
	private int seconds;
	private int fraction;
	private bool isInMyTimer;
	public bool indication;
	public bool startnow;
	public static int died;
	public static bool LevelClear = true;
	public static bool Death_Ad = true;
	public static bool achieved;
	public Texture time;
	public GUISkin guiSkin;
	public Texture missioncomplete;
	public Texture missioncomplete1;
	public Texture levelfail;
	public Texture levelfail1;
	public GameObject cam;
	/// <summary>
	/// Shared by the success and failure panels, so only the first panel shown in a scene writes
	/// the Intestritial preference.
	/// </summary>
	public bool once = true;
	public bool level_second;
	public Texture objective_level2;
	public Texture objective2;
	public bool next;
	public static bool min;
	public int i;
	public static bool MissionComplete_bool;
	public static bool GameOver_bool;

	void Start()
	{
		once = true;

		levelRestart = false;

		enemyLength = 0;

		next = false;
		player.SetActive (true);
		cam.SetActive (false);

		minutes = 0;
		seconds = 0;
		fraction = 0;

		myTimer = 135f;
		MissionComplete_bool = false;
		GameOver_bool = false;
	}


	void  Update()
	{
		// Invoke runs again on every frame the count stays at exactly 12. Each pending call sets
		// the same flag, so the panel still appears about two seconds after the count is first
		// reached.
		if (enemyLength == 12) {
			Invoke ("lateaye", 2f);
		}
		if (Score.isPausee == false) {
			// The clamp keeps the value from going below zero, so the failure check in OnGUI sees
			// exactly 0.
			myTimer = Mathf.Max(myTimer - Time.deltaTime, 0f);
		}
		isInMyTimer = true;

		// Worked example: myTimer 125.6 gives minutes 2, seconds 5 and fraction 60 (12560 % 100),
		// which prints as 02:05:60.
		minutes = ((int)myTimer / 60);
		seconds = ((int)myTimer % 60);
		fraction = ((int)(myTimer * 100) % 100);
		if (Input.GetKey (KeyCode.Z)) {
			// A screenshot is taken on every frame the key is held, at twice the screen
			// resolution, with i as the file number.
			Application.CaptureScreenshot ("ScreenShot" + i + ".png", 2);
			i++;
		}

	}
	void dead(){

	}


	void delay()
	{
		achieved = true;

	}


	void timestart()
	{
		indication = false;
		startnow = true;

	}

	void OnGUI()
	{
		if (min == true) 

		{
			GUI.Label (new Rect (Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 20f, Screen.height * 20f), "4 Seconds Added", guiSkin.customStyles[15]);
			// This is scheduled on every GUI pass while min is true. The first abc call, three
			// seconds later, clears the flag and hides the label.
			Invoke ("abc", 3f);
		}


		GUI.DrawTexture (new Rect (Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.3f, Screen.height * 0.15f), time);
		if (next == true) 
		{
			PlayerPrefs.SetInt ("Level2Completed", 1);
			if (once == true) 
			{
				PlayerPrefs.SetInt ("Intestritial", 1);
				once = false;
			}
			MissionComplete_bool = true;
			// This is rewritten on every GUI pass, so the countdown stays near 1 and the failure
			// branch below stays off while this panel is up.
			myTimer = 1f;
			cam.SetActive (true);
			player.SetActive (false);
			GUI.DrawTexture (new Rect (Screen.width * 0.34f, Screen.height * 0.1f, Screen.width * 0.4f, Screen.height * 0.8f), missioncomplete);
			if (GUI.Button (new Rect (Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.3f, Screen.height *0.11f), string.Empty, guiSkin.customStyles[11]))
			{
					Status5.died = 0;
					Invoke ("load", 2f);


			}
			if (GUI.Button (new Rect (Screen.width * 0.39f, Screen.height*0.67f, Screen.width * 0.3f,Screen.height * 0.11f), string.Empty, guiSkin.customStyles[9]))
			{

				Application.LoadLevel (0);


			}

		}

		// Failure when the clamped timer has reached zero, unless Status5.died equals 8.
		if (myTimer <= 0f && Status5.died != 8) 
		{
			myTimer = 0f;
			GameOver_bool = true;
			Score.haha = false;
			if (once == true) 
			{
				PlayerPrefs.SetInt ("Intestritial", 1);
				once = false;
			}
			cam.SetActive (true);
			player.SetActive (false);
			GUI.DrawTexture (new Rect (Screen.width * 0.34f, Screen.height * 0.1f, Screen.width * 0.4f, Screen.height * 0.8f), levelfail);
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.3f, Screen.height *0.11f), string.Empty, guiSkin.customStyles[10]))
			{
				// Start on the reloaded scene sets this back to false.
				levelRestart = true;
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect (Screen.width*0.4f, Screen.height*0.67f, Screen.width * 0.3f,Screen.height * 0.11f), string.Empty, guiSkin.customStyles[9]))
			{
				Application.LoadLevel (0);


			}
		}

		if (level_second == true)
		{
			// Clearing next stops later GUI passes from drawing the completion panel, but any
			// pending lateaye call sets it again.
			next = false;
			next = false;
			myTimer = 1f;
			GUI.DrawTexture (new Rect (Screen.width*0.31f, Screen.height*0.05f, Screen.width*0.42f, Screen.height*0.9f), objective_level2);
			GUI.DrawTexture (new Rect (Screen.width*0.33f, Screen.height*0.4f, Screen.width*0.3f, Screen.height*0.04f), objective2);



			if (GUI.Button (new Rect (Screen.width*0.4f, Screen.height*0.6f, Screen.width*0.26f, Screen.height*0.11f),string.Empty, guiSkin.customStyles[1]))
			{
				Status5.died = 0;
				Invoke ("load", 2f);
			}
			if (GUI.Button (new Rect (Screen.width*0.4f, Screen.height*0.73f, Screen.width*0.26f, Screen.height*0.11f),string.Empty, guiSkin.customStyles[9]))
			{
				Application.LoadLevel (0);


			}
		}
		// This stays false until the first Update has computed the time values, so no label is
		// drawn before then.
		if (isInMyTimer == true) 
		{
			textTime = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
			GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.07f, Screen.width * 3f, Screen.height * 3f), textTime, guiSkin.customStyles[15]);
		}
	}
	void abc(){
		min = false;

	}


	/// <summary>
	/// Stores LevelSel3 as 3 and shows the large activity indicator. It then loads the scene after
	/// the current one in build order.
	/// </summary>
	void load()
	{
		PlayerPrefs.SetInt ("LevelSel3", 3);
		ShowLoadingIndicator ();
		Application.LoadLevel (Application.loadedLevel + 1);

	}
	void lateaye(){
		next = true;
	}
	private void ShowLoadingIndicator()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}


}
