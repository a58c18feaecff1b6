/*
 * Picks a mission on a select screen and loads its cutscene scene. Start preselects the highest
 * unlocked mission from 1 to 9 by pointing the SmoothFollow2D targets of "Pointer" and "Tracker"
 * at the scene object named with that number. OnMouseDown runs on the clicked mission object and
 * takes that object's name as the selection. load then checks the choice against
 * "Unlockedmissions" again before loading or vibrating. Because selectedMission is static, every
 * instance reads and writes one value, and the latest Start or click wins.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission select screen. selectedMission holds the chosen mission number as a string, and Play
/// shows the Unlocked or Locked sprite for that choice.
/// </summary>
public class MissionNew : MonoBehaviour {


	/// <summary>
	/// Any Inspector value is replaced in Start by GameObject.Find("Pointer"), which only finds
	/// active objects.
	/// </summary>
	public GameObject Pointer;
	public GameObject Tracker;
	/// <summary>
	/// Holds a name string such as "4", not an index.
	/// </summary>
	static string selectedMission;
	public Button Play;
	public Sprite Unlocked;
	public Sprite Locked;
	public AudioSource ad;
	public AudioClip click;
	public AudioClip clickb;
	void Start () {
		
		Pointer=GameObject.Find("Pointer");
		Tracker=GameObject.Find("Tracker");
		ad.Play();
		// The default of 1 makes a fresh save select mission 1. The later checks read a missing
		// key as 0. A stored value of 0 or above 9 matches no branch, which leaves selectedMission
		// and the Play sprite unchanged.
		if(PlayerPrefs.GetInt("Unlockedmissions",1) ==1)
		{
			selectedMission="1";	
			// Needs an active GameObject named exactly "1". Find returns null otherwise, and
			// .transform then throws.
			Pointer.GetComponent<SmoothFollow2D>().target= GameObject.Find("1").transform;
			Tracker.GetComponent<SmoothFollow2D>().target= GameObject.Find("1").transform;
			Play.image.sprite=Unlocked;
		}
		else if(PlayerPrefs.GetInt("Unlockedmissions") ==2)
		{
			selectedMission="2";	
			Pointer.GetComponent<SmoothFollow2D>().target= GameObject.Find("2").transform;
			Tracker.GetComponent<SmoothFollow2D>().target= GameObject.Find("2").transform;
			Play.image.sprite=Unlocked;
		}
		else if(PlayerPrefs.GetInt("Unlockedmissions") ==3)
		{
			selectedMission="3";	
			Pointer.GetComponent<SmoothFollow2D>().target= GameObject.Find("3").transform;
			Tracker.GetComponent<SmoothFollow2D>().target= GameObject.Find("3").transform;
			Play.image.sprite=Unlocked;
		}
		else if(PlayerPrefs.GetInt("Unlockedmissions") ==4)
		{
			selectedMission="4";	
			Pointer.GetComponent<SmoothFollow2D>().target= GameObject.Find("4").transform;
			Tracker.GetComponent<SmoothFollow2D>().target= GameObject.Find("4").transform;
			Play.image.sprite=Unlocked;
		}
		else if(PlayerPrefs.GetInt("Unlockedmissions") ==5)
		{
			selectedMission="5";	
			Pointer.GetComponent<SmoothFollow2D>().target= GameObject.Find("5").transform;
			Tracker.GetComponent<SmoothFollow2D>().target= GameObject.Find("5").transform;
			Play.image.sprite=Unlocked;
		}
		else if(PlayerPrefs.GetInt("Unlockedmissions") ==6)
		{
			selectedMission="6";	
			Pointer.GetComponent<SmoothFollow2D>().target= GameObject.Find("6").transform;
			Tracker.GetComponent<SmoothFollow2D>().target= GameObject.Find("6").transform;
			Play.image.sprite=Unlocked;
		}
		else if(PlayerPrefs.GetInt("Unlockedmissions") ==7)
		{
			selectedMission="7";	
			Pointer.GetComponent<SmoothFollow2D>().target= GameObject.Find("7").transform;
			Tracker.GetComponent<SmoothFollow2D>().target= GameObject.Find("7").transform;
			Play.image.sprite=Unlocked;
		}
		else if(PlayerPrefs.GetInt("Unlockedmissions") ==8)
		{
			selectedMission="8";	
			Pointer.GetComponent<SmoothFollow2D>().target= GameObject.Find("8").transform;
			Tracker.GetComponent<SmoothFollow2D>().target= GameObject.Find("8").transform;
			Play.image.sprite=Unlocked;
		}
		else if(PlayerPrefs.GetInt("Unlockedmissions") ==9)
		{
			selectedMission="9";	
			Pointer.GetComponent<SmoothFollow2D>().target= GameObject.Find("9").transform;
			Tracker.GetComponent<SmoothFollow2D>().target= GameObject.Find("9").transform;
			Play.image.sprite=Unlocked;
		}
		// Hides the banner and native ad when the select screen opens.
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.Nativealargedestroy();
	}
	
	void Update () {
		
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape goes to "NightMenuScene", while back() goes to "stor2".
			Application.LoadLevel("NightMenuScene");
		}
	}
	
	
	
	/// <summary>
	/// Unity calls this only on an object with a Collider. Each mission object carries its own
	/// instance, and the object's name doubles as the mission number.
	/// </summary>
	void OnMouseDown()
	{	
		if(gameObject.name!=null)
		{
			selectedMission=gameObject.name;
			print(gameObject.name);
			ad.Play();
		}

		// The followers move to the clicked object even when that mission is locked. Only the Play
		// sprite shows the lock.
		Pointer.GetComponent<SmoothFollow2D>().target= gameObject.transform;
		Tracker.GetComponent<SmoothFollow2D>().target= gameObject.transform;
		
		// Mission 1 always shows as unlocked. Mission n needs "Unlockedmissions" of at least n.
		// With the value at 3, clicking "4" shows Locked. A name outside "1" to "9" also shows
		// Locked.
		if(selectedMission=="1")
		{
			Play.image.sprite=Unlocked;
		}
		else if(selectedMission=="2" && PlayerPrefs.GetInt("Unlockedmissions",0) >=2)
		{
			Play.image.sprite=Unlocked;
		}
		else if(selectedMission=="3" && PlayerPrefs.GetInt("Unlockedmissions",0) >=3)
		{
			Play.image.sprite=Unlocked;
		}
		else if(selectedMission=="4" && PlayerPrefs.GetInt("Unlockedmissions",0) >=4)
		{
			Play.image.sprite=Unlocked;
		}
		else if(selectedMission=="5" && PlayerPrefs.GetInt("Unlockedmissions",0) >=5)
		{
			Play.image.sprite=Unlocked;
		}
		else if(selectedMission=="6" && PlayerPrefs.GetInt("Unlockedmissions",0) >=6)
		{
			Play.image.sprite=Unlocked;
		}
		else if(selectedMission=="7" && PlayerPrefs.GetInt("Unlockedmissions",0) >=7)
		{
			Play.image.sprite=Unlocked;
		}
		else if(selectedMission=="8" && PlayerPrefs.GetInt("Unlockedmissions",0) >=8)
		{
			Play.image.sprite=Unlocked;
		}
		else if(selectedMission=="9" && PlayerPrefs.GetInt("Unlockedmissions",0) >=9)
		{
			Play.image.sprite=Unlocked;
		}

		else
		{
			Play.image.sprite=Locked;
		}
	}
	
	/// <summary>
	/// Repeats the checks from OnMouseDown, so the stored selection is validated again at load
	/// time. Unlocked mission n loads the scene "GamePlay" + n + "nCut".
	/// </summary>
	public void load()
	{
			AdsManager.Instance.ShowInterstitial();
			print(selectedMission);
			if(selectedMission=="1")
			{
			
				Application.LoadLevel("GamePlay1nCut");
				// The clip volume comes from the float key "sound". GetFloat returns 0 when the
				// key is missing, which plays it silently.
				AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			}
			else if(selectedMission=="2" && PlayerPrefs.GetInt("Unlockedmissions",0) >=2)
			{
			
				Application.LoadLevel("GamePlay2nCut");
				AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			}
			else if(selectedMission=="3" && PlayerPrefs.GetInt("Unlockedmissions",0) >=3)
			{
			
				Application.LoadLevel("GamePlay3nCut");
				AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			}
			else if(selectedMission=="4" && PlayerPrefs.GetInt("Unlockedmissions",0) >=4)
			{
			
				Application.LoadLevel("GamePlay4nCut");
				AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			}
			else if(selectedMission=="5" && PlayerPrefs.GetInt("Unlockedmissions",0) >=5)
			{
			
				Application.LoadLevel("GamePlay5nCut");
				AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			}
			else if(selectedMission=="6" && PlayerPrefs.GetInt("Unlockedmissions",0) >=6)
			{
			
				Application.LoadLevel("GamePlay6nCut");
				AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			}
			else if(selectedMission=="7" && PlayerPrefs.GetInt("Unlockedmissions",0) >=7)
			{
			
				Application.LoadLevel("GamePlay7nCut");
				AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			}
			else if(selectedMission=="8" && PlayerPrefs.GetInt("Unlockedmissions",0) >=8)
			{
			
				Application.LoadLevel("GamePlay8nCut");
				AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			}
			else if(selectedMission=="9" && PlayerPrefs.GetInt("Unlockedmissions",0) >=9)
			{
			
				Application.LoadLevel("GamePlay9nCut");
				AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			}

			else
			{
				// Reached for a locked mission or an unrecognised name. The device vibrates and
				// the clickb clip plays.
				Handheld.Vibrate();
				AudioSource.PlayClipAtPoint(clickb,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
				
			}
		
	}

	
	public void back()
	{
		// Shows an AppLovin ad before leaving for "stor2".
		AdsManager.Instance.ShowAppLovin ();
		Application.LoadLevel("stor2");
		
		
	}
}
