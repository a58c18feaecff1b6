/*
 * Counts the enemies that carry EnemyTag every frame and drives a bar and a text from the static
 * Renem against TEnem. Once no tagged enemy remains, it pays a cash reward chosen by scene name
 * into PlayerPrefs and raises "Unlockedmissions". It then calls Pause.Missioncomplete on the same
 * GameObject and turns off the player's RadarSystem1. Start copies TEnem and EnemyTag into static
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionCompleteControllernew : MonoBehaviour 
{

	public GameObject[] Enemies;
	
	/// <summary>
	/// The largest tagged count seen so far. Start sets it, and Update raises it when more tagged
	/// objects appear.
	/// </summary>
	public float TotalEnemies;
	
	public float CurrentEnemies;
	
	bool completed;
	
	public string EnemyTag;
	
	public static string TempEnemyTag;
	
	public float TEnem;
	
	public static float Renem;
	
	public Image EnemyHealth;

	public static bool PlayRateChk = false;
	
	public Text EnemyHealthTex;
	
	public int missionReward;
	void Start () 
	{
		// Renem starts equal to TEnem, so the bar begins full. With Renem 3 and TEnem 10, the text
		// reads "3/10" and the bar's x scale is 0.3.
		Renem= TEnem;
		TempEnemyTag= EnemyTag;
		missionReward = 0;
		PlayRateChk = true;
		Enemies = GameObject.FindGameObjectsWithTag(EnemyTag);
	
		TotalEnemies = Enemies.Length;
	}
	
	void Update () 
	{
		// The count is queried again each frame. Destroyed enemies drop out of it, and it is what
		// triggers completion at zero.
		Enemies = GameObject.FindGameObjectsWithTag(EnemyTag);
		
		CurrentEnemies = Enemies.Length;
		
		if(CurrentEnemies > TotalEnemies)
		{
			TotalEnemies = CurrentEnemies;
		}
		
		EnemyHealthTex.text= Renem + "/" + TEnem;
		
		// Only the x scale changes. y and z are copied back so the bar keeps its height and depth.
		EnemyHealth.rectTransform.localScale = new Vector3(Renem / TEnem, EnemyHealth.rectTransform.localScale.y, EnemyHealth.rectTransform.localScale.z);
		
		// completed makes the payout and dialog happen once. Without it, every frame with zero
		// enemies would add cash again.
		if(CurrentEnemies == 0 && completed == false)
		{
			// Cash is written here, before Pause.Missioncomplete runs. That method takes the gain
			// since its own Awake as DestructionCash, so the gain includes this reward. The unlock
			// count is only ever raised: finishing GamePlay2n with "Unlockedmissions" at 5 leaves
			// it at 5.
			if (Application.loadedLevelName == "GamePlay1n") {
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) + 500);
				missionReward = 500;
				// GetInt without a default reads a missing key as 0, so a fresh save is raised to
				// 2 here.
				if (PlayerPrefs.GetInt ("Unlockedmissions") < 2) {
				
					PlayerPrefs.SetInt ("Unlockedmissions", 2);
				}
			} else if (Application.loadedLevelName == "GamePlay2n") {
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) + 2000);
				missionReward = 2000;
				if (PlayerPrefs.GetInt ("Unlockedmissions") < 3) {
				
					PlayerPrefs.SetInt ("Unlockedmissions", 3);
				}
			} else if (Application.loadedLevelName == "GamePlay3n") {
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) + 3000);
				missionReward = 3000;
				if (PlayerPrefs.GetInt ("Unlockedmissions") < 4) {
				
					PlayerPrefs.SetInt ("Unlockedmissions", 4);
				}
			} else if (Application.loadedLevelName == "GamePlay4n") {
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) + 4000);
				missionReward = 4000;
				if (PlayerPrefs.GetInt ("Unlockedmissions") < 5) {
				
					PlayerPrefs.SetInt ("Unlockedmissions", 5);
				}
			}
			// This starts a new if chain instead of continuing the else-if. The scene names
			// differ, so at most one branch of either chain matches.
			if (Application.loadedLevelName == "GamePlay5n") {
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) + 5000);
				missionReward = 5000;
				if (PlayerPrefs.GetInt ("Unlockedmissions") < 6) {
				
					PlayerPrefs.SetInt ("Unlockedmissions", 6);
				}
			} else if (Application.loadedLevelName == "GamePlay6n") {
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) + 6000);
				missionReward = 6000;
				if (PlayerPrefs.GetInt ("Unlockedmissions") < 7) {
				
					PlayerPrefs.SetInt ("Unlockedmissions", 7);
				}
			} else if (Application.loadedLevelName == "GamePlay7n") {
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) + 7000);
				missionReward = 7000;
				if (PlayerPrefs.GetInt ("Unlockedmissions") < 8) {
				
					PlayerPrefs.SetInt ("Unlockedmissions", 8);
				}
			} else if (Application.loadedLevelName == "GamePlay8n") {
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) + 8000);
				missionReward = 8000;
				if (PlayerPrefs.GetInt ("Unlockedmissions") < 9) {
				
					PlayerPrefs.SetInt ("Unlockedmissions", 9);
				}
			} else if (Application.loadedLevelName == "GamePlay9n") {
				// GamePlay9n pays cash but sets no unlock count.
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash", 0) + 9000);
				missionReward = 9000;
			}
		
			// Pause must sit on this same GameObject, or GetComponent returns null here.
			gameObject.GetComponent<Pause>().Missioncomplete();
		
			// Needs a GameObject tagged "Player" with a RadarSystem1. Otherwise this line throws,
			// and completed is never set.
			GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem1>().enabled=false;
		
			completed = true;
		}
	}
}
