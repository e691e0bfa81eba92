/*
 * Shows the average frame rate in this object's GUIText and refreshes it every updateInterval
 * seconds. Without a GUIText it disables itself.
 */
using System;
using UnityEngine;

[Serializable]
public class FramesPerSecond : MonoBehaviour
{
	public float updateInterval;

	private float accum;

	private int frames;

	private float timeleft;

	public FramesPerSecond()
	{
		this.updateInterval = 0.5f;
	}

	public void Start()
	{
		if (!base.guiText)
		{
			MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
			base.enabled = false;
		}
		else
		{
			this.timeleft = this.updateInterval;
		}
	}

	public void Update()
	{
		this.timeleft -= Time.deltaTime;
		// Sums the rate for each frame: 30 frames of 1/60 s at time scale 1 add up to 1800, which
		// is shown as 60.00.
		this.accum += Time.timeScale / Time.deltaTime;
		this.frames++;
		if ((double)this.timeleft <= 0)
		{
			base.guiText.text = string.Concat(string.Empty, (this.accum / (float)this.frames).ToString("f2"));
			this.timeleft = this.updateInterval;
			this.accum = 0f;
			this.frames = 0;
		}
	}
}
