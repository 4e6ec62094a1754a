/*
 * Runs a 180-second level countdown, decides whether the level ends as cleared or failed, and
 * draws the timer and end panels with immediate-mode GUI. Update lowers the static myTimer on each
 * unpaused frame. Once the static enemyLength reaches 24, Update schedules lateaye to set next two
 * seconds later. OnGUI reads next, myTimer, Status5.died and level_second to choose which panel
 * and buttons to draw, and it swaps the player object for the cam object when the level ends.
 * Start resets the static fields, because statics keep their values across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class TimerClass6  : MonoBehaviour
{
	public static bool LevelClear= true;
	public static bool Death_Ad = true;
	public static bool levelRestart;
	public GameObject player;
	/// <summary>
	/// Static count compared with 24 in Update; this class only ever resets it to zero.
	/// </summary>
	public static int enemyLength;
	/// <summary>
	/// Seconds remaining, shared through a static field. Update clamps it at zero, and the end
	/// panels hold it at 1 or 0.
	/// </summary>
	public static float myTimer;
	public Texture timerframe;
	public bool isGameOver;
	public string textTime;
	int minutes;
	int seconds;
	int fraction;
	bool isInMyTimer;
	
	/// <summary>
	/// Limits the Intestritial preference write to once per scene run, because OnGUI repeats the
	/// end-panel code on every GUI event.
	/// </summary>
	public bool once=true;
	public bool indication;
	public bool startnow;
	public static int died;
	public static bool achieved;
	public Texture time;
	public GUISkin guiSkin;
	public Texture missioncomplete;
	public Texture missioncomplete1;
	public Texture levelfail;
	public Texture levelfail1;
	public GameObject cam;
	public bool level_second;
	public Texture objective_level2;
	public Texture objective2;
	public bool next;
	/// <summary>
	/// While true, OnGUI shows the added-seconds message and schedules abc, which clears the flag
	/// three seconds later.
	/// </summary>
	public static bool min;
	public int i;
	public static bool MissionComplete_bool ;
	public static bool GameOver_bool ;
	/// <summary>
	/// Resets levelRestart, enemyLength and both result flags, which would otherwise carry over
	/// from the previous run. It also starts myTimer at 180 seconds, which the timer label shows as
	/// 03:00:00.
	/// </summary>
	void Start()
	{
		once = true;
		levelRestart=false;
		enemyLength = 0;	
		next = false;
		player.SetActive(true);
		cam.SetActive(false);
		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 180.00f;
		MissionComplete_bool =false;
		GameOver_bool =false ;
	}
	void Update()
	{
		// Next is not set at once: lateaye sets it two seconds after the count reaches 24.
		if(enemyLength==24){
			Invoke("lateaye",2);
		}
		if(!Score.isPausee){
			// Mathf.Max stops the countdown at zero, so the failure test in OnGUI sees exactly 0.
			// While Score.isPausee is true, the time stays frozen.
			myTimer = Mathf.Max(myTimer - Time.deltaTime, 0);
		}
		isInMyTimer = true;		
		// The cast truncates myTimer before dividing. For 125.5 seconds this gives 2 minutes and 5
		// seconds, and (int)12550 % 100 gives a fraction of 50, so the label reads 02:05:50.
		minutes = (int) myTimer / 60 ;
		seconds = (int) myTimer % 60;
		fraction = (int) ( myTimer * 100) % 100;
		
		
		// Holding z saves a screenshot at twice the screen resolution on every frame. The counter
		// i makes each file name unique, so no file is overwritten.
		if(Input.GetKey("z")){
			Application.CaptureScreenshot("ScreenShot"+i+".png",2);
			i++;
		}
	}
	void dead(){
		
	}
	void delay(){
		achieved=true;
	}
	void timestart(){
		indication=false;
		startnow=true;
	}
	/// <summary>
	/// Runs once per GUI event, so several times each frame, and every branch here re-applies its
	/// state changes each time. Branches are checked in order, and a later panel draws over an
	/// earlier one.
	/// </summary>
	void OnGUI()
	{
		
		if(min){
			GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.25f, Screen.width * 20f, Screen.height * 20f), "4 Seconds Added",guiSkin.customStyles[15]);
			Invoke("abc",3);
		}
		GUI.DrawTexture (new Rect (Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.3f, Screen.height * 0.15f), time);
		// Success branch: records Level4Completed, sets MissionComplete_bool, keeps myTimer at 1
		// so the timeout branch below stays closed, and shows the cam object instead of the
		// player.
		if(next){
			PlayerPrefs.SetInt("Level4Completed",1);
			if (once) {
				PlayerPrefs.SetInt ("Intestritial", 1);
				once = false;
			}
			MissionComplete_bool = true;
			myTimer = 1.0f;
			cam.SetActive(true);
			player.SetActive(false);
			GUI.DrawTexture (new Rect (Screen.width * 0.34f, Screen.height * 0.1f, Screen.width*0.4f , Screen.height * 0.8f), missioncomplete);
			
			
			// Next-level button: clears Status5.died, then calls load after a two-second delay.
			if(GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.30f, Screen.height * 0.11f), string.Empty,guiSkin.customStyles[11])){
				Status5.died = 0;
				Invoke("load",2);
				
			}		
			if(GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.67f, Screen.width * 0.30f, Screen.height * 0.11f), string.Empty,guiSkin.customStyles[9])){
				// Returns to the scene at build index 0.
				Application.LoadLevel(0);
			}
			
		}
		// Failure branch, opened once time reaches zero unless Status5.died equals 12.
		if(myTimer <=0&& Status5.died != 12){
			
			myTimer = 0;
			if (once) {
				PlayerPrefs.SetInt ("Intestritial", 1);
				once = false;
			}
			GameOver_bool = true;
			Score.haha=false;
			cam.SetActive(true);
			player.SetActive(false);
			GUI.DrawTexture (new Rect (Screen.width * 0.34f, Screen.height * 0.1f, Screen.width*0.4f , Screen.height * 0.8f), levelfail);
			
			if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.30f, Screen.height * 0.11f), string.Empty,guiSkin.customStyles[10])){
				// Flags a restart, then reloads the current scene by its build index.
				levelRestart=true;
				Application.LoadLevel( Application.loadedLevel);			
			}		
			if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.67f, Screen.width * 0.30f, Screen.height * 0.11f), string.Empty,guiSkin.customStyles[9])){
				Application.LoadLevel(0);
			}
			
		}
		
		// When level_second is set, it clears next on every GUI pass and holds the timer at 1. It
		// then draws the objective panel, whose first button also leads to load.
		if (level_second) {
			next = false;
			next = false;
			myTimer = 1.0f;
			GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width*0.42f , Screen.height * 0.9f), objective_level2);
			GUI.DrawTexture (new Rect (Screen.width * 0.33f, Screen.height * 0.4f, Screen.width*0.30f , Screen.height * 0.04f), objective2);
			if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty,guiSkin.customStyles[1])){
				Status5.died = 0;
				Invoke("load",2);
				
			}		
			if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty,guiSkin.customStyles[9])){
				Application.LoadLevel(0);
			}
		}
		
		if(isInMyTimer)
		{
			// Formats the values from Update with two digits each, so 3, 0 and 0 become 03:00:00.
			textTime = string.Format("{0:00}:{1:00}:{2:00}" , minutes, seconds, fraction);
			GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.07f, Screen.width * 3f, Screen.height * 3f), textTime,guiSkin.customStyles[15]);
		}
		
	}
	void abc(){
		min = false;
	}
	/// <summary>
	/// Stores LevelSel5 as 5, starts the handheld activity indicator, then loads the scene whose
	/// build index follows the current one.
	/// </summary>
	void load()
	{

		PlayerPrefs.SetInt ("LevelSel5", 5);

		ShowLoadingIndicator();
		Application.LoadLevel( Application.loadedLevel + 1);
	}
	void lateaye()
	{
		next =true;
	}
	/// <summary>
	/// The style is set before StartActivityIndicator so that the large spinner is the one shown.
	/// </summary>
	void ShowLoadingIndicator(){
		Handheld.SetActivityIndicatorStyle(UnityEngine.AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
