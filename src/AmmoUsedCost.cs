using UnityEngine;

/// <summary>
/// Sits on the player. AmmoUsedPrice is the cash spent on ammo in the level; Pause.Missioncomplete
/// takes it off the mission's total.
/// </summary>
public class AmmoUsedCost : MonoBehaviour
{
	public int AmmoUsedPrice;
}
