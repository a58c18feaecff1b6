using UnityEngine;

/// <summary>
/// The player's radar. Pause, RadarDisable and MissionCompleteControllernew turn it off and on
/// through enabled.
/// </summary>
public class RadarSystem1 : MonoBehaviour
{
}
