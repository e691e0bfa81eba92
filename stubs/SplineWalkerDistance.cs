// Stand-in for the spline asset's walker: moves its object along a track at Speed units a second.
// The track is the closed polyline through the children of Track, in order.
using UnityEngine;

public class SplineWalkerDistance : MonoBehaviour
{
	public float Speed;
	public Transform Track;
	/// <summary>How far along the track the object stands.</summary>
	public float Distance;

	Vector3[] points;
	float length;

	void Start()
	{
		points = new Vector3[Track.childCount];
		int n = 0;
		foreach (Transform point in Track) points[n++] = point.position;
		for (int i = 0; i < n; i++) length += Vector3.Distance(points[i], points[(i + 1) % n]);
		Place();
	}

	void Update()
	{
		Distance += Speed * Time.deltaTime;
		Place();
	}

	void Place()
	{
		int n = points.Length;
		float left = (Distance % length + length) % length;
		for (int i = 0; ; i = (i + 1) % n)
		{
			Vector3 from = points[i], to = points[(i + 1) % n];
			float segment = Vector3.Distance(from, to);
			if (left <= segment)
			{
				transform.position = Vector3.Lerp(from, to, left / segment);
				transform.rotation = Quaternion.LookRotation(to - from);
				return;
			}
			left -= segment;
		}
	}
}
