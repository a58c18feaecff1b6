using UnityEngine;

/// <summary>
/// Glides this object's x and y toward the target's, a share of the way each frame, keeping its own
/// z. MissionNew points the Pointer and the Tracker at the chosen mission marker.
/// </summary>
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target;

	void Update ()
	{
		// No target until a mission is focused or tapped.
		if (target == null)
		{
			return;
		}
		float share = System.Math.Min(1f, 5f * Time.deltaTime);
		Vector3 position = transform.position;
		transform.position = new Vector3(position.x + (target.position.x - position.x) * share, position.y + (target.position.y - position.y) * share, position.z);
	}
}
