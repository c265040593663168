/*
 * Runs a level's HUD. Start reads the level's targets, time and reward from the LevelSelection
 * tables, adds colliders to light poles, finds the DialogButtons by name and subscribes handlers
 * to their click events, then shows the objective dialog. Begin hides that dialog and shows the
 * pause button. Pause and resume switch Time.timeScale between 0 and 1, GameConstants.isGamePaused
 * and the pause dialog. Restart and quit reset GameConstants and load a scene. Ad calls are
 * skipped when the remove-ads preference is 1.
 */
using UnityEngine;
using System.Collections;

public class GUIcontrol : MonoBehaviour {

	
	private GameObject pausedButton;
	public GameObject gamePauseDialog;
	public GameObject gameObjectiveDialog;
	
	//GUI holders
	public GameObject PoliceManControler;
	public GameObject PoliceMan ; //Objective panels
	public GameObject policeManObjectiveDialog;
	public GameObject policeJeepObjectiveDialog;
	
	GameObject Metro;
	
	public AudioSource buttonSource;
	public AudioClip buttonAudio;
	public GameObject healthDemageEffect;
	public GameObject scopeChild;
	public GameObject LoadingBackground;
	
	

	private DialogButton pauseButton;
	
	private DialogButton beginButton;
	private DialogButton resumeButton;
	private DialogButton restartButton;
	private DialogButton mainmenuBUtton;
	
	private TextMesh Kill_Text;
	public GameObject HeahShotText;
	
	/// <summary>
	/// Objective targets for the current level, copied from LevelSelection in Start.
	/// </summary>
	private int headshotKill = 0;
	private int headshotsKillInRow = 0;
	private int jumpKill = 0;
	private int minutesTokill = 0;
	private int secondsTokill = 0;
	private int jeepShots = 0;
	private int deersEscaped = 0;
    
	private int ss;
	private int mm;
	
	/// <summary>
	/// Set in Start to the first positive target among normal, headshot and in-a-row headshot
	/// kills, otherwise the jump-kill target.
	/// </summary>
	private int totalNormalKills;
	public int normalKills;
	
	private bool timescaleForJeep = false;
	
	public GameObject[] lightPole;
	private BoxCollider cb;




	//Face Objective Text
	private string[] policeManObjectiveText = { "Go Enter to firing point  \n and kill all the Terrorists",

	"Reach to Firing Point and \nkill all the Gangsters",
	
	"Reach to Firing Point \nand Kill all the Terrorists",
	"Go to Firing Point and \n kill all the Terrorists",
	"Reach to Firing Point \nand kill all the Terrorists",
	"Reach to Firing Point and  \n and kill all the Terrorists",
	"Reach to Firing Point and \nkill all the Gangsters",
	"Reach to Firing Point \nand Kill all the Terrorists",
	"Go to Firing Point and \n kill all the Terrorists",
	"Reach to Firing Point \nand kill all the Terrorists",
	"Reach to Firing Point \nand kill the Terrorists",
	"Reach to Firing Point \nand kill the Terrorists",
	"Reach to Firing Point \nand kill the Terrorists",
	"Reach to Firing Point \nand kill the Gangsters",
	"Go Enter into Terrorist\n Area and kill the Terrorists"
	                                     
    


    };

	private string[] policeJeepObjectText2 = { "Go Reach to crime scene \t\nand find all the Criminals ",
	"Go Reach to crime scene \t\nand find all the Thieves",
	"Go Reach to crime scene \t\nand Search Bad Guys",
	"Go Reach to crime scene \t\nand find all the Murderers",
	"Go Reach to crime scene \t\nand Search All the Terrorists",
	"Go Reach to crime scene \t\nand Finish All the Terrorists",
	"Go Reach to crime scene \t\nand Find the Prisoners",
	"Go Reach to crime scene \t\nand find whole Gangsters Squad",
	"Go Reach to crime scene \t\nand Rescue whole city",
	"Go Reach to crime scene \t\nand Finish All Gangsters"
	                                     
    


    };
	
	//Bottom Board Objective Text for small Jeep
	private string smallJeepObjTxt = "Go To Crime Scene";
	
	//Bottom Board Objective Text for small Police MAn
	private string smallManObjTxt = "Find The Terrorists";
	
	


	// Use this for initialization
	void Start () {

		// Any value other than 1 keeps ads on, including the 0 that PlayerPrefs returns for a
		// missing key. The banner is then hidden during play and an interstitial is loaded.
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
			MoPubAds.hideBanner();
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
			}
	
		//metro 
		if(GameObject.FindGameObjectWithTag("Metro"))
		{
		Metro = GameObject.FindGameObjectWithTag("Metro");
		Metro.transform.GetComponent<hoMove>().Pause();
		}

		// Overwrites any array assigned in the inspector with every object tagged LightPole.
		lightPole = GameObject.FindGameObjectsWithTag("LightPole");
		
		// Every pole found gets a collider; with no poles the loop does not run.
		for(int i=0; i<lightPole.Length;i++)
		{
			cb = lightPole[i].AddComponent<BoxCollider>();
			// Keeps the x and y the new collider was given and sets only a fixed depth and z
			// centre.
			cb.size = new Vector3(cb.size.x,cb.size.y,0.2414495f);
			cb.center = new Vector3(cb.center.x, cb.center.y, 0.1207657f);
		}

		buttonSource = transform.GetComponent<AudioSource>();
		
		// levelNo is 1-based: level 1 reads index 0, and levelNo 0 or past a table's length throws
		// IndexOutOfRangeException.
		normalKills = LevelSelection.normalKill[GameConstants.levelNo-1];
		headshotKill = LevelSelection.headshotKill[GameConstants.levelNo-1];
		headshotsKillInRow = LevelSelection.headshotRowKill[GameConstants.levelNo-1];
		jumpKill = LevelSelection.jumpKill[GameConstants.levelNo-1];
	
		minutesTokill = LevelSelection.minutesToKill[GameConstants.levelNo-1];
		secondsTokill = LevelSelection.secondsToKill[GameConstants.levelNo-1];
		
		deersEscaped = 0;
		

		
		GameConstants.currentObjectiveText = string.Empty;
		 
		GameConstants.currentObjectivePrice = LevelSelection.missionPrice[GameConstants.levelNo-1];

		
		ss = LevelSelection.timeSeconds[GameConstants.levelNo-1];
		
		mm = LevelSelection.timeMinutes[GameConstants.levelNo-1];
		


		// Example: normalKills 0 and headshotKill 5 give 5; with all four targets 0 the result is
		// 0.
		if (normalKills > 0) 
		{
			totalNormalKills = normalKills;
		} 
		else if (headshotKill > 0) 
		{
			totalNormalKills = headshotKill;
		} 
		else if (headshotsKillInRow > 0) 
		{
			totalNormalKills = headshotsKillInRow;
		} 
		else 
		{
			totalNormalKills = jumpKill;
		}
		
		GameConstants.isGamePaused = false;
		
		healthDemageEffect.SetActive(false);
		scopeChild.SetActive(false);
		LoadingBackground.SetActive(false);
		HeahShotText.transform.GetComponent<MeshRenderer>().enabled = false;
		// GameObject.Find only returns active objects, so each button must be looked up while
		// active. That is why the pause button is found before it is hidden just below; reordering
		// would make Find return null.
		pauseButton = GameObject.Find("PauseButton").GetComponent<DialogButton> ();
		pauseButton.TouchDown_Click_Event += this.PauseButton_OnClick;
		pausedButton = GameObject.Find("PauseButton");
		pausedButton.SetActive(false);
		beginButton = GameObject.Find("begin_button").GetComponent<DialogButton> ();
		beginButton.TouchDown_Click_Event += this.BeginButton_OnClick;
		resumeButton = GameObject.Find("pause_resume_button").GetComponent<DialogButton> ();
		resumeButton.TouchDown_Click_Event += this.ResumeButton_OnClick;
		restartButton = GameObject.Find("pause_restart_button").GetComponent<DialogButton> ();
		restartButton.TouchDown_Click_Event += this.RestartButton_OnClick;
		mainmenuBUtton = GameObject.Find("pause_quit_button").GetComponent<DialogButton>();
		mainmenuBUtton.TouchDown_Click_Event += this.MainMenuBUtton_OnClick;

	


		GameObject.Find("text_reward").GetComponent<TextMesh>().text = GameConstants.currentObjectivePrice + string.Empty;
		
		// In the on-foot mode, the short objective goes on the pause dialog and the bar, and the
		// large objective text is cleared.
		if(PoliceMan.activeSelf == true)
		{
		GameObject.Find("pause_objective_text").GetComponent<TextMesh>().text = smallManObjTxt;
		GameObject.Find("ObjectiveTextOnBar").GetComponent<TextMesh>().text = smallManObjTxt;
        GameObject.Find("objective_text").GetComponent<TextMesh>().text = string.Empty;
		}

		gamePauseDialog.SetActive(false);
		gameObjectiveDialog.SetActive(true);

		// Indexed by levelNo-1 like the tables, so the 15 entries cover levels 1 to 15.
		policeManObjectiveDialog.transform.GetChild(0).transform.GetComponent<TextMesh>().text = policeManObjectiveText[GameConstants.levelNo-1];
		// The panel slides to local x -0.4 over 1.5 s; a second tween, delayed 2 s, sends it off
		// to x -20.
		iTween.MoveTo(policeManObjectiveDialog, iTween.Hash("x", -0.4, "islocal", true, "easetype", iTween.EaseType.easeInBack, "time", 1.5f));
		iTween.MoveTo(policeManObjectiveDialog, iTween.Hash("x", -20, "islocal", true,"easetype", iTween.EaseType.easeInElastic, "time", 2F, "delay", 2));
	}
	
	// Update is called once per frame
	void Update () {
	
		// Starts a looping punch tween on the begin button on each frame the objective dialog is
		// active.
		if(gameObjectiveDialog.activeSelf == true)
		{
			iTween.PunchPosition(beginButton.gameObject, iTween.Hash ("x", 0.5f, "time", 1, "delay", 0.4f, "looptype", "loop", "easetype", iTween.EaseType.easeOutQuad));
		}

	}
	


	IEnumerator startAnyPoliceController()
	{
		if(PoliceMan.activeSelf == true)
			
		{
			
			yield return new WaitForSeconds(3);
			iTween.MoveTo(policeManObjectiveDialog, iTween.Hash("x", -20f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
		yield return new WaitForSeconds(1.5f);
		
		PoliceManControler.SetActive(true);
		pausedButton.SetActive(true);

		}
		
		else
		{
		yield return new WaitForSeconds(3);
		}
	}

	public void PauseButton_OnClick(GameObject Sender)
	{
		// Ignored while already paused or after game over, but the click sound below still plays.
		if(GameConstants.isGamePaused == false && GameConstants.isGameOver == false)
		{
		Debug.Log("Enter in Pause in GUI control Script");
		
		Time.timeScale = 0 ;
		GameConstants.isGamePaused = true;
		
		// The controller's first child is hidden while paused and shown again by
		// ResumeButton_OnClick.
		PoliceManControler.transform.GetChild(0).gameObject.SetActive(false);
		
		gamePauseDialog.SetActive(true);
		
		if(PoliceMan.activeSelf == true)
		{
		GameObject.Find("pause_objective_text").GetComponent<TextMesh>().text = smallManObjTxt;
		}
		
		}

		buttonSource.PlayOneShot(buttonAudio);
		
	}
	
	public void BeginButton_OnClick(GameObject Sender)
	{
		// Sets normal speed and enables the controller only in the on-foot mode.
		Time.timeScale = 1;
		
		pausedButton.SetActive(true);
			
		gameObjectiveDialog.SetActive(false);
		
		if(PoliceMan.activeSelf == true)
		{
		PoliceManControler.SetActive(true);
		}
		
		
		buttonSource.PlayOneShot(buttonAudio);

	}


	
	public void ResumeButton_OnClick(GameObject Sender)
	{
		Time.timeScale = 1;
		
		GameConstants.isGamePaused = false;
		
		PoliceManControler.transform.GetChild(0).gameObject.SetActive(true);
		
		gamePauseDialog.SetActive(false);

		buttonSource.PlayOneShot(buttonAudio);


	}
	
	public void RestartButton_OnClick(GameObject Sender)
	{
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		LoadingBackground.SetActive(true);
		// Time.timeScale survives a scene load, so without this a restart from the pause dialog
		// would begin frozen.
		Time.timeScale = 1;
		// Static fields also outlive a scene load, so the shared GameConstants state is reset
		// before reloading.
		GameConstants.Reset();
		
		Application.LoadLevel(Application.loadedLevel);

		buttonSource.PlayOneShot(buttonAudio);

	}

	public void MainMenuBUtton_OnClick(GameObject Sender)
	{
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
					MoPubAds.showBanner();
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
					
			}

		LoadingBackground.SetActive(true);
		Time.timeScale = 1;
		GameConstants.Reset();
		MainMenuScript.ii = 0;
		// Same teardown as restart, then loads the scene named MainMenu. The banner is shown again
		// on the way out.
		Application.LoadLevel("MainMenu");
		
		buttonSource.PlayOneShot(buttonAudio);
	}
	

}
