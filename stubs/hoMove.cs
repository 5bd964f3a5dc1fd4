// Stand-in for hoMove, the waypoint-path mover of an outside Unity package that is not to be had here: it moves its
// object along the points of its path at a steady speed and stops at the last one.
using UnityEngine;

public class hoMove : MonoBehaviour {
	public Vector3[] waypoints = new Vector3[0];
	/// <summary>Units a second.</summary>
	public float speed = 5;
	int next;
	bool moving;

	/// <summary>Puts the object back at the first point and stops it.</summary>
	public void Reset() {
		moving = false;
		next = 0;
		if (waypoints.Length > 0) transform.position = waypoints[0];
	}

	public void StartMove() {
		moving = true;
	}

	void Update() {
		if (!moving || next >= waypoints.Length) return;
		Vector3 from = transform.position, to = waypoints[next];
		float dx = to.x - from.x, dy = to.y - from.y, dz = to.z - from.z;
		float distance = (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz), step = speed * Time.deltaTime;
		if (step >= distance) {
			transform.position = to;
			next++;
		} else {
			transform.position = new Vector3(from.x + dx * step / distance, from.y + dy * step / distance, from.z + dz * step / distance);
		}
	}
}
