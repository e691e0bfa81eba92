/*
 * Holds descriptive text about an engine as strings set in the inspector, such as builder, top
 * speed, dimensions, power and operators. It has no behaviour of its own.
 */
using UnityEngine;

public class EngineInfo : MonoBehaviour
{
	public string EngineName;

	public string Builder;

	public string BuildDate;

	public string Produced;

	public string TopSpeed;

	public string Wheel;

	public string Guage;

	public string Length;

	public string Height;

	public string Width;

	public string Weight;

	public string Cylinders;

	public string Power;

	public string Operated;

	public string Current;

	public string AltNames;

	public EngineInfo()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
