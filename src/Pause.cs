/*
 * Runs the in-level pause menu and the game-over and mission-complete dialogs. The static flags p,
 * Gameover and MissionComplete are shared by all instances, and Start resets them on each scene
 * load. Escape toggles pause(), which shows the menu at once but freezes time 0.4 s later through
 * Invoke. unpause() acts only once timeScale is zero and neither end dialog is up. Missioncomplete
 * builds the cash summary from the balance read in Awake.
 */
using UnityEngine;

public class Pause : MonoBehaviour 
{

	/// <summary>
	/// Static, so values carry over a scene reload until Start runs.
	/// </summary>
	public static bool p, Gameover, MissionComplete;
	public GameObject TopBar, PauseMenu, GameOverDialog, MissionCompdialog;
	public AudioClip click;
	public UnityEngine.UI.Text PauseTip, gameOverTip, PreviousCashText, DestructionCashText, AmmoUsedText, MissionRewardText, TotalCashText;
	public string[] Tips;
	public int PreviousCash, DestructionCash, AmmoUsedCash, MissionRewardCash, TotalCash;
	
	void Awake()
	{
		
		// The balance before play. Missioncomplete measures the level's earnings against it.
		PreviousCash = PlayerPrefs.GetInt("cash", 0);
		
		if (PlayerPrefs.GetInt("sound",1)==0)
		{
			AudioListener.volume = 0;
		}
	}
	
	void Start () 
	{
		
		p=false;
		Gameover = false;
		MissionComplete = false;
		Tips = new string[6];
		Tips[0] = "TIP : Calliberate for better control";
		Tips[1] = "TIP : Use Guided missiles when required";
		Tips[2] = "TIP : Upgrade heli for deadly missions";
		Tips[3] = "TIP : Use ammo efficiently";
		Tips[4] = "TIP : Be aware of missile turrets.";
		Tips[5] = "TIP : Destroy turrets from safe distance";
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(p==true)
			{
				unpause();
				
			}
			else if(p==false)
			{
				pause();
			}
		}
		
	}
	public void pause(){
		
		// ads has an empty body, so this delayed call does nothing.
		Invoke("ads",0.3f);
		
		if(PlayerPrefs.GetInt("sound",1)==1)
		{
			AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));
		}
		if(Gameover == false && MissionComplete == false)
		{
			// During the 0.4 s before Timing runs, timeScale is still 1, so unpause returns early.
			// A second Escape in that gap calls unpause, because p is already true, and changes
			// nothing. Timing then freezes time.
			Invoke("Timing",0.4f);
		
			p=true;
			GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem1>().enabled=false;
			
			AudioListener.pause = true;
		
			PauseMenu.SetActive(true);
		
			TopBar.SetActive(false);
		
			// The int overload of Random.Range excludes the maximum, so one of Tips[0] to Tips[5]
			// is picked.
			PauseTip.text = Tips[Random.Range(0,Tips.Length)];
		}
		
	}
	
	public void Timing()
	{
		Time.timeScale =0;
	}
	
	public void ads(){
		
		
		
	}
	
	public void unpause(){
		
		// Requiring timeScale of 0 ties the resume to a completed freeze, not just to p.
		if(Gameover == false && MissionComplete == false && Time.timeScale==0)
		{
		
			Time.timeScale =1;
		
			GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem1>().enabled=true;
		
			AudioListener.pause = false;
		
			p=false;
			PauseMenu.SetActive(false);
		
			TopBar.SetActive(true);
		}
	}
	
	public void Resume()
	{
		if(PlayerPrefs.GetInt("sound",1)==1)
		{
			AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));
		}
		unpause();
	}
	
	public void Menu()
	{
		if(PlayerPrefs.GetInt("sound",1)==1)
		{
			AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));
		}
		// unpause() runs before the load so timeScale and AudioListener.pause are reset. Both
		// outlive the scene change. It acts only once timeScale is zero, so a press within 0.4 s
		// of pausing releases the audio here.
		unpause();
		AudioListener.pause = false;
		
		Application.LoadLevel("storeScene2");
	}
	
	public void Restart()
	{
		if(PlayerPrefs.GetInt("sound",1)==1)
		{
			AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));
		}
		unpause();
		AudioListener.pause = false;
	
		// Reloads the current scene by build index. Start then clears the static flags.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void next()
	{
		// Only GamePlay1, scene2 and scene3 have a next scene. From any other scene this method
		// does nothing.
		if(Application.loadedLevelName == "GamePlay1")
		{
			Application.LoadLevel("scene2");
		}
		else if(Application.loadedLevelName == "scene2")
		{
			Application.LoadLevel("scene3");
		}
		else if(Application.loadedLevelName == "scene3")
		{
			Application.LoadLevel("GamePlay3");
		}
	}
	
	/// <summary>
	/// Time is not stopped here. With Gameover set, later pause() calls skip the menu, and
	/// unpause() does nothing.
	/// </summary>
	public void GameOver()
	{
		TopBar.SetActive(false);
		
		GameOverDialog.SetActive(true);
		
		Gameover = true;

		gameOverTip.text = Tips[Random.Range(0,Tips.Length)];
		
		Invoke("ads",0.3f);
	}
	
	public void Missioncomplete()
	{
		
		Invoke("ads",0.3f);

		TopBar.SetActive(false);
		
		MissionCompdialog.SetActive(true);
		
		MissionComplete = true;
		
		PreviousCashText.text = PreviousCash.ToString() + " $";
		
		// If the balance was 1000 at Awake and is 3000 now, after a 2000 reward from
		// MissionCompleteControllernew, DestructionCash is 2000.
		DestructionCash = PlayerPrefs.GetInt("cash", 0) - PreviousCash;
		
		DestructionCashText.text = DestructionCash.ToString() + " $";
		
		AmmoUsedCash = GameObject.FindGameObjectWithTag("Player").GetComponent<AmmoUsedCost>().AmmoUsedPrice;
		
		AmmoUsedText.text = AmmoUsedCash.ToString() + " $";
		
		// Int range, so the value falls between 6000 and 7999.
		MissionRewardCash = Random.Range(6000, 8000);
		
		MissionRewardText.text = MissionRewardCash.ToString() + " $";
		
		// With figures 1000 + 2000 − 500 + 7000, TotalCash is 9500. A negative total is stored as
		// 0, but the text still shows the raw figure.
		TotalCash = PreviousCash + DestructionCash - AmmoUsedCash + MissionRewardCash;
		
		if (TotalCash<=0)
		{
			PlayerPrefs.SetInt("cash", 0);
		}
		else
		{
			PlayerPrefs.SetInt("cash", TotalCash);
		}
		
		TotalCashText.text = TotalCash.ToString() + " $";
		
		// Setting p makes Escape call unpause, which returns early because MissionComplete is
		// true.
		p=true;
	}
}
