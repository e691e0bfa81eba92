/*
 * Derails the train when it takes a curve too fast, then resets it after a pause. Update measures
 * the angle between this object and the first car. Crash fires when speed is at least 30 and that
 * angle is past a limit; it stops the spline walkers and hands the train and cars to physics.
 * OnGUI then shows a message and starts AfterCrash, which plays sounds, waits, removes the
 * rigidbodies and restarts the walkers.
 */
using System;
using System.Collections;
using UnityEngine;

public class CrashHandler : MonoBehaviour
{
	public GUIStyle TextSkin;

	public SplineWalkerDistance SplineCurvy;

	public SplineWalkerDistance[] CarsWalker;

	public GameObject[] Cars;

	public AudioClip AudioCrash;

	public AudioClip AudioCrash2;

	private float LastRot;

	private bool Crashed;

	private bool DelayStarted;

	private bool CrashesEnabled = true;

	private LanguageManager thisLanguageManager;

	public CrashHandler()
	{
	}

	/// <summary>
	/// Runs once per crash. OnGUI starts it on every GUI call while Crashed, and DelayStarted makes
	/// later starts return at once until the reset about five seconds later clears both flags.
	/// </summary>
	private IEnumerator AfterCrash()
	{
		if (!this.DelayStarted)
		{
			this.DelayStarted = true;
			base.audio.PlayOneShot(this.AudioCrash, 10f);
			yield return new WaitForSeconds(0.5f);
			base.audio.PlayOneShot(this.AudioCrash2, 10f);
			yield return new WaitForSeconds(0.5f);
			base.audio.PlayOneShot(this.AudioCrash, 10f);
			yield return new WaitForSeconds(4f);
			UnityEngine.Object.Destroy(base.rigidbody);
			GameObject[] cars = this.Cars;
			for (int i = 0; i < (int)cars.Length; i++)
			{
				UnityEngine.Object.Destroy(cars[i].rigidbody);
			}
			((Behaviour)this.SplineCurvy).enabled = true;
			this.SplineCurvy.Speed = 10f;
			SplineWalkerDistance[] carsWalker = this.CarsWalker;
			for (int j = 0; j < (int)carsWalker.Length; j++)
			{
				SplineWalkerDistance splineWalkerDistance = carsWalker[j];
				((Behaviour)splineWalkerDistance).enabled = true;
				splineWalkerDistance.Speed = 10f;
			}
			this.Crashed = false;
			this.DelayStarted = false;
		}
	}

	private void Crash()
	{
		if (!this.CrashesEnabled)
		{
			return;
		}
		if (this.SplineCurvy.Speed < 30f)
		{
			return;
		}
		// The Metro level allows 5 degrees between the engine and the first car; other levels
		// allow 9.
		if (Application.loadedLevelName == "Metro")
		{
			if (this.LastRot > -5f && this.LastRot < 5f)
			{
				return;
			}
		}
		else if (this.LastRot > -9f && this.LastRot < 9f)
		{
			return;
		}
		this.TraverseHierarchy(base.transform);
		((Behaviour)this.SplineCurvy).enabled = false;
		// Zero speed makes later Crash calls return at the speed check, so colliders and
		// rigidbodies are not added twice. After the reset the speed is 10, so another crash needs
		// the speed back at 30 first.
		this.SplineCurvy.Speed = 0f;
		base.gameObject.AddComponent<Rigidbody>();
		base.rigidbody.AddForce(Vector3.back * 400f);
		this.Crashed = true;
		SplineWalkerDistance[] carsWalker = this.CarsWalker;
		for (int i = 0; i < (int)carsWalker.Length; i++)
		{
			((Behaviour)carsWalker[i]).enabled = false;
		}
		GameObject[] cars = this.Cars;
		for (int j = 0; j < (int)cars.Length; j++)
		{
			GameObject gameObject = cars[j];
			this.TraverseHierarchy(gameObject.transform);
			gameObject.AddComponent<Rigidbody>();
			gameObject.rigidbody.AddForce(Vector3.back * 400f);
		}
	}

	public void OnGUI()
	{
		if (this.Crashed)
		{
			int width = Screen.width / 2;
			float height = (float)Screen.height / 2f;
			GUI.Label(new Rect((float)(width - 180), height - 25f, 300f, 50f), this.thisLanguageManager.GetTextValue("Crash.Message"), this.TextSkin);
			base.StartCoroutine(this.AfterCrash());
		}
	}

	private void Start()
	{
		this.thisLanguageManager = LanguageManager.Instance;
		if (PlayerPrefs.GetString("CrashesEnabled") != null && PlayerPrefs.GetString("CrashesEnabled") == "False")
		{
			this.CrashesEnabled = false;
		}
	}

	/// <summary>
	/// Gives every node with a mesh renderer and no particle system a box collider, so the new
	/// rigidbodies can collide.
	/// </summary>
	private void TraverseHierarchy(Transform parent)
	{
		if (parent.gameObject.GetComponent<MeshRenderer>() != null && parent.gameObject.GetComponent<ParticleSystem>() == null)
		{
			parent.gameObject.AddComponent<BoxCollider>();
		}
		foreach (Transform child in parent)
		{
			this.TraverseHierarchy(child);
		}
	}

	private void Update()
	{
		this.LastRot = Quaternion.Angle(base.transform.rotation, this.Cars[0].transform.rotation);
		this.Crash();
	}
}
