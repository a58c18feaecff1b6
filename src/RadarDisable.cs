using UnityEngine;

/// <summary>
/// While this object is active, the player's RadarSystem1 is turned off. It is turned back on when
/// the object is disabled.
/// </summary>
public class RadarDisable : MonoBehaviour 
{
	RadarSystem1 rd;
	void Start () {
	
		if(GameObject.FindGameObjectWithTag("Player")!=null)
		{
			rd = GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem1>();
		}
	}
	
	void OnEnable()
	{
		if(GameObject.FindGameObjectWithTag("Player")!=null)
		{
			rd = GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem1>();
			// rd is looked up again here because OnEnable runs before Start.
			rd.enabled=false;
		}
	}
	
	void OnDisable()
	{
		if(rd != null)
		{
			rd.enabled=true;
		}
	}
	
	void Update () 
	{
	}
}
