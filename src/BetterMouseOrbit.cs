/*
 * Orbits this object around a target at a clamped distance, turning it when the mouse moves inside
 * a central screen region and zooming with the scroll wheel. Start seeds the yaw and pitch from
 * the current rotation. LateUpdate rebuilds position and rotation from those angles every frame,
 * running after Update has moved the target.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class BetterMouseOrbit : MonoBehaviour
{
	public Transform target;

	public float distance;

	public float xSpeed;

	public float ySpeed;

	public int yMinLimit;

	public int yMaxLimit;

	public int distanceMin;

	public int distanceMax;

	private float x;

	private float y;

	public BetterMouseOrbit()
	{
		distance = 30f;
		xSpeed = 250f;
		ySpeed = 120f;
		yMinLimit = -20;
		yMaxLimit = 80;
		distanceMin = 3;
		distanceMax = 15;
	}

	public void Start()
	{
		Vector3 eulerAngles = base.transform.eulerAngles;
		x = eulerAngles.y;
		// Pitch above 180 becomes negative, so 350 turns into -10 and ClampAngle keeps it instead
		// of clamping it to 80.
		y = eulerAngles.x > 180f ? eulerAngles.x - 360f : eulerAngles.x;
		if (base.rigidbody != null)
		{
			base.rigidbody.freezeRotation = true;
		}
	}

	public void LateUpdate()
	{
		if (target != null)
		{
			Vector3 mousePosition = Input.mousePosition;
			if (Input.GetButtonDown("Fire1"))
			{
				return;
			}
			// Distance starts at 30, so the first frame clamps it to 15; each unit of scroll input
			// moves it by 5.
			distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5f, (float)distanceMin, (float)distanceMax);
			Rect buttonRect = GUIHelper.screenRect(0.02f, 0.65f, 0.09f, 0.09f);
			float minX = 22f;
			float topMargin = 30f;
			if (Screen.width > 1200)
			{
				minX = buttonRect.x + 88f + 4f;
				topMargin = 60f;
			}
			else if (Screen.width >= 800)
			{
				minX = buttonRect.x + 44f + 2f;
				topMargin = 60f;
			}
			else
			{
				minX = buttonRect.x + 23f;
				topMargin = 30f;
			}
			int width = (Screen.width - 20) / 6;
			int height = (Screen.height - 20) / 6;
			topMargin = (float)height;
			float maxX = (float)(Screen.width - width / 2);
			float bottomMargin = (float)(Screen.height - height);
			// Dragging only counts between y = height and y = Screen.height - height. On a
			// 1280x720 screen, height is 116, so y runs from 116 to 604 and x can go up to 1175.
			if (mousePosition.x >= minX && mousePosition.x <= maxX && mousePosition.y >= (float)Screen.height - bottomMargin && mousePosition.y <= (float)Screen.height - topMargin)
			{
				this.x = this.x + Input.GetAxis("Mouse X") * this.xSpeed * this.distance * 0.02f;
				this.y = this.y - Input.GetAxis("Mouse Y") * this.ySpeed * 0.02f;
			}
			this.y = BetterMouseOrbit.ClampAngle(this.y, (float)this.yMinLimit, (float)this.yMaxLimit);
			Quaternion quaternion = Quaternion.Euler(this.y, this.x, 0f);
			Vector3 position = quaternion * new Vector3(0f, 0f, -this.distance) + this.target.position;
			base.transform.position = position;
			base.transform.rotation = quaternion;
		}
	}

	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360f)
		{
			angle = angle + 360f;
		}
		if (angle > 360f)
		{
			angle = angle - 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
