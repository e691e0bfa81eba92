/*
 * Each frame, activates children within CullDistance of Player and deactivates the rest. On
 * systems with less than 513 MB it lowers CullDistance instead and skips the check.
 */
using UnityEngine;

public class DistanceCull : MonoBehaviour
{
	public Transform Player;

	public double CullDistance;

	public DistanceCull()
	{
		this.CullDistance = 200;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (SystemInfo.systemMemorySize < 513)
		{
			this.CullDistance = this.CullDistance / 1.5;
			return;
		}
		foreach (Transform child in base.transform)
		{
			if ((double)Vector3.Distance(this.Player.position, child.position) > this.CullDistance)
			{
				child.gameObject.SetActive(false);
			}
			else
			{
				child.gameObject.SetActive(true);
			}
		}
	}
}
