/*
 * Serves as a four-entry mission menu. Start hides the Lock2 to Lock4 overlays according to
 * "Unlockedmissions". LoadLevel takes a scene name from a caller, checks that scene's unlock
 * threshold and starts an asynchronous load. OnGUI then polls asyncLoad and shows its progress as
 * a percentage and a bar width.
 */
using UnityEngine;
using System.Collections;
 
 using UnityEngine.UI;
 
public class Missions : MonoBehaviour 
{
     
	AsyncOperation  asyncLoad;
	public Text Loadingtext;
	public Image LoadingBar;
	public GameObject   Lock2,Lock3,Lock4;
	public AudioClip click;
	public bool check;
	void Start()
	{
		check =false;
		// 4 or more hides all three locks. Values below 2 hide none.
		if(PlayerPrefs.GetInt("Unlockedmissions",1) >=4)
		{			
			Lock2.SetActive(false);
			Lock3.SetActive(false);
			Lock4.SetActive(false);			
		}
		else if(PlayerPrefs.GetInt("Unlockedmissions",1)==3)
		{		
			Lock2.SetActive(false);
			Lock3.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("Unlockedmissions",1)==2)
		{		
			Lock2.SetActive(false);
			
		}

		
	}
	
	void Update () 
	{		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			// Here "sound" is read as an int, where 1 means on and a missing key counts as on.
			if(PlayerPrefs.GetInt("sound",1)==1)
			{
				AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));
			}
			Application.LoadLevel("storeScene2");
			
		}	
	}
	
	
	public void back()
	{
		if(PlayerPrefs.GetInt("sound",1)==1)
		{
			AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));
		}
		Application.LoadLevel("storeScene2");
		
	}
	
	public void LoadLevel(string name)
	{
		// check is set only once a load has started, so that one load starts once.
		if(check ==false)
		{
		
	    if(PlayerPrefs.GetInt("sound",1)==1)
		{
			AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));
		}
		// The thresholds are scene2 at 2 or more, scene3 at 3 or more and GamePlay3 at 4 or more.
		// GamePlay1 is always allowed, and a missing key counts as 0.
		if(name == "scene2" && PlayerPrefs.GetInt("Unlockedmissions",0) >=2 )
		{
	     asyncLoad =Application.LoadLevelAsync(name);
		 // Load() is called without StartCoroutine, so its body never runs. The progress display
		 // works because asyncLoad is polled in OnGUI.
		 Load();
		}
		else if(name == "scene3" && PlayerPrefs.GetInt("Unlockedmissions",0) >=3 )
		{
		 asyncLoad =Application.LoadLevelAsync(name); 
		 Load();
		}
		else if(name == "GamePlay3" && PlayerPrefs.GetInt("Unlockedmissions",0) >=4 )
		{
		 asyncLoad =Application.LoadLevelAsync(name);
		 Load();
		}
		else if(name == "GamePlay1")
		{
		 asyncLoad =Application.LoadLevelAsync(name);
		 Load();
		}

		// A locked or unknown name leaves asyncLoad null and check false, so a later press can
		// still start a load.
		check =asyncLoad != null;
		}
	}
	
	 IEnumerator Load()
    {
			
	  yield return asyncLoad;

    }
	
	void OnGUI()
    {
     
	    if(asyncLoad != null)
        {
		// A progress of 0.456 becomes 45.6, which is truncated to 45. The text then reads "45%"
		// and the bar's x scale becomes 0.45.
		double percent = asyncLoad.progress*100;
		percent =(int)percent;
        Loadingtext.text= percent.ToString()+"%";
		LoadingBar.rectTransform.localScale = new Vector3((float)percent/100, LoadingBar.rectTransform.localScale.y, LoadingBar.rectTransform.localScale.z);
        }
    }
}
