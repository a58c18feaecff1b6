/*
 * The player's RadarSystem1 stays off while this component's object is enabled and is turned back
 * on when it is disabled.
 */
using UnityEngine;

public class RadarDisable : MonoBehaviour 
{
	RadarSystem1 radar;
	void Start () {
	
		if(GameObject.FindGameObjectWithTag("Player")!=null)
		{
			radar = GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem1>();
		}
	}
	
	void OnEnable()
	{
		if(GameObject.FindGameObjectWithTag("Player")!=null)
		{
			radar = GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem1>();
			// radar is looked up again here because OnEnable runs before Start.
			radar.enabled=false;
		}
	}
	
	void OnDisable()
	{
		// radar stays null when no Player was found in Start or OnEnable.
		if(radar != null)
		{
			radar.enabled=true;
		}
	}
	
	void Update () 
	{
	}
}
