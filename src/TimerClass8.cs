/*
 * Runs a 260-second level timer and ends the level as cleared or failed. Update counts myTimer
 * down while Score.isPausee is false and fills in the minutes, seconds and fraction fields. When
 * the static enemyLength reaches 35, Update schedules lateaye, which sets next after two seconds.
 * OnGUI checks next, an expired timer (unless Status5.died equals 14) and level_second in that
 * order, drawing the matching panel and swapping the player object for the cam object. Start
 * resets the shared statics, because static values outlive a scene reload.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class TimerClass8  : MonoBehaviour
{
	public static bool LevelClear= true;
	public static bool Death_Ad = true;
	public static bool levelRestart;
	public GameObject player;
	/// <summary>
	/// Static count compared with 35 in Update; only Start in this class resets it.
	/// </summary>
	public static int enemyLength;
	/// <summary>
	/// Remaining seconds. It is static, clamped at zero in Update, and held at 1 by the success and
	/// level_second panels.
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
	/// Stops repeated GUI passes from rewriting the Intestritial preference after the first one.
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
	/// While true, OnGUI shows the two-seconds message and schedules abc, which clears the flag
	/// three seconds later.
	/// </summary>
	public static bool min;
	public int i;
	public static bool MissionComplete_bool ;
	public static bool GameOver_bool ;
	/// <summary>
	/// Resets the per-run statics and sets the countdown to 260 seconds, which the label shows as
	/// 04:20:00.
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
		myTimer = 260.00f;
		MissionComplete_bool =false;
		GameOver_bool =false ;
	}
	void Update()
	{
		// At a count of 35, lateaye sets next two seconds later, not immediately.
		if(enemyLength==35){
			Invoke("lateaye",2);
		}
		if(!Score.isPausee){
			// No time is lost while paused. Mathf.Max floors the value at 0 so the failure test
			// matches.
			myTimer = Mathf.Max(myTimer - Time.deltaTime, 0);
		}
		isInMyTimer = true;		
		// For 260 seconds, (int)260 / 60 gives 4 and 260 % 60 gives 20, and the fraction
		// (int)26000 % 100 is 0.
		minutes = (int) myTimer / 60 ;
		seconds = (int) myTimer % 60;
		fraction = (int) ( myTimer * 100) % 100;
		
		
		// Holding z captures a double-resolution screenshot on every frame, and i keeps each file
		// name distinct.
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
	/// OnGUI fires several times per frame, so the state changes in each branch are repeated. A
	/// later branch's panel draws over an earlier one.
	/// </summary>
	void OnGUI()
	{
		
		if(min){
			GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.25f, Screen.width * 20f, Screen.height * 20f), " 2 Seconds Added",guiSkin.customStyles[15]);
			Invoke("abc",3);
		}
		GUI.DrawTexture (new Rect (Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.3f, Screen.height * 0.15f), time);
		// Success branch: pinning myTimer at 1 keeps the timeout branch closed, then it records
		// Level6Completed, sets MissionComplete_bool and shows the cam object.
		if(next){
			myTimer = 1.0f;
			PlayerPrefs.SetInt("Level6Completed",1);
			if (once) {
				PlayerPrefs.SetInt ("Intestritial", 1);
				once = false;
			}
			MissionComplete_bool = true;
			cam.SetActive(true);
			player.SetActive(false);
			GUI.DrawTexture (new Rect (Screen.width * 0.34f, Screen.height * 0.1f, Screen.width*0.4f , Screen.height * 0.8f), missioncomplete);
			
			
			// Resets Status5.died and calls load after two seconds.
			if(GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.30f, Screen.height * 0.11f), string.Empty,guiSkin.customStyles[11])){
				Status5.died = 0;
				Invoke("load",2);
				
			}		
			// Loads build index 0.
			if(GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.67f, Screen.width * 0.30f, Screen.height * 0.11f), string.Empty,guiSkin.customStyles[9])){
				Application.LoadLevel(0);
			}
		
		}
		// Failure branch, opened when time has run out and Status5.died is not 14.
		if(myTimer <=0&& Status5.died != 14){
			
			myTimer = 0;
			if (once) {
				PlayerPrefs.SetInt ("Intestritial", 1);
				once = false;
			}
			Score.haha=false;
			GameOver_bool = true;
			cam.SetActive(true);
			player.SetActive(false);
			
			GUI.DrawTexture (new Rect (Screen.width * 0.34f, Screen.height * 0.1f, Screen.width*0.4f , Screen.height * 0.8f), levelfail);
			
			if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.30f, Screen.height * 0.11f), string.Empty,guiSkin.customStyles[10])){
				levelRestart=true;
				// Marks a restart, then reloads the current scene by build index.
				Application.LoadLevel( Application.loadedLevel);			
			}		
			if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.67f, Screen.width * 0.30f, Screen.height * 0.11f), string.Empty,guiSkin.customStyles[9])){
				Application.LoadLevel(0);
			}
			
		}
		
		// Cancels next and holds the timer at 1 on every pass, then shows the objective panel with
		// a button that leads to load.
		if (level_second) {
			print("aye hioooo");
			next = false;
			next = false;
			myTimer = 1.0f;
			GUI.DrawTexture (new Rect (Screen.width * 0.31f, Screen.height * 0.05f, Screen.width*0.42f , Screen.height * 0.9f), objective_level2);
			GUI.DrawTexture (new Rect (Screen.width * 0.34f, Screen.height * 0.36f, Screen.width*0.3f , Screen.height * 0.11f), objective2);
			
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
			// Each value is padded to two digits: 4, 20 and 0 become 04:20:00.
			textTime = string.Format("{0:00}:{1:00}:{2:00}" , minutes, seconds, fraction);
			GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.07f, Screen.width * 3f, Screen.height * 3f), textTime,guiSkin.customStyles[15]);
		}
		
	}
	void abc(){
		min = false;
	}
	/// <summary>
	/// Stores LevelSel10 as 10, starts the activity indicator, and loads the following build index.
	/// </summary>
	void load()
	{

		PlayerPrefs.SetInt ("LevelSel10", 10);

		ShowLoadingIndicator();
		Application.LoadLevel( Application.loadedLevel + 1);
	}
	void lateaye()
	{
		next =true;
	}
	/// <summary>
	/// The large style is applied first so that StartActivityIndicator shows it.
	/// </summary>
	void ShowLoadingIndicator(){
		Handheld.SetActivityIndicatorStyle(UnityEngine.AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
