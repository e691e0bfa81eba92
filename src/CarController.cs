/*
 * Hides an opposite-train car at start unless the saved OppositeTrain setting is exactly "True".
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
	public bool IsOppositeTrain;

	public CarController()
	{
	}

	private void Start()
	{
		if (PlayerPrefs.GetString("OppositeTrain") != "True" && this.IsOppositeTrain)
		{
			base.gameObject.SetActive(false);
		}
	}

	private void Update()
	{
	}
}
