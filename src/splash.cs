/*
 * Splash timing: calls ShowStartapp after one second when the "ads" pref is 0 or missing, then
 * loads NightMenuScene asynchronously after six seconds.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class splash: MonoBehaviour {
	
 void Awake (){
		// Invoke delays use scaled time, so a zero time scale would keep both scheduled calls from
		// running.
		Time.timeScale = 1f;
	}  
	void ShowStartapp (){
	}
	void Start(){
		if (PlayerPrefs.GetInt ("ads") == 0) {
		this.Invoke("ShowStartapp", 1.0f);
		}
		this.Invoke("load", 6.0f);
	}
	void load (){
		Application.LoadLevelAsync("NightMenuScene");
		
	}
}
