using UnityEngine;

/// <summary>
/// Carries this object along the story path: the child transforms of SplineRoot, in order, over
/// Duration seconds. It faces the way of the nodes' rotations (NODE) or of the path (TANGENT), and at
/// the last node it stops (ONCE) or starts again (LOOP).
/// </summary>
public class CameraSplineController : MonoBehaviour {
	public Transform SplineRoot;
	public float Duration = 10f;
	public eOrientationMode2 OrientationMode = eOrientationMode2.NODE;
	public eWrapMode2 WrapMode = eWrapMode2.ONCE;
	Transform[] nodes;
	float currentTime;
	bool following;

	public void FollowSpline()
	{
		nodes = new Transform[SplineRoot.childCount];
		for (int i = 0; i < nodes.Length; i++) {
			nodes[i] = SplineRoot.GetChild(i);
		}
		currentTime = 0f;
		following = nodes.Length > 0;
		if (following) {
			Place(0f);
		}
	}

	void Update()
	{
		if (!following) {
			return;
		}
		currentTime += Time.deltaTime;
		if (currentTime >= Duration) {
			if (WrapMode == eWrapMode2.ONCE) {
				currentTime = Duration;
				following = false;
			} else {
				currentTime -= Duration;
			}
		}
		Place(currentTime / Duration);
	}

	/// <summary>
	/// t runs from 0 to 1 over the whole path; each segment between two nodes takes an equal share.
	/// </summary>
	void Place(float t)
	{
		int last = nodes.Length - 1;
		if (last == 0) {
			transform.position = nodes[0].position;
			transform.rotation = nodes[0].rotation;
			return;
		}
		int i = Mathf.Min((int)(t * last), last - 1);
		float u = t * last - i;
		transform.position = Curve(i, u, false);
		if (OrientationMode == eOrientationMode2.NODE) {
			transform.rotation = Quaternion.Slerp(nodes[i].rotation, nodes[i + 1].rotation, u);
		} else {
			transform.rotation = Quaternion.LookRotation(Curve(i, u, true));
		}
	}

	/// <summary>
	/// A Catmull-Rom segment from node i to node i + 1, which passes through every node: its point at
	/// u, or its direction there.
	/// </summary>
	Vector3 Curve(int i, float u, bool tangent)
	{
		Vector3 p0 = nodes[Mathf.Max(i - 1, 0)].position;
		Vector3 p1 = nodes[i].position;
		Vector3 p2 = nodes[i + 1].position;
		Vector3 p3 = nodes[Mathf.Min(i + 2, nodes.Length - 1)].position;
		Vector3 b = p2 - p0;
		Vector3 c = 2f * p0 - 5f * p1 + 4f * p2 - p3;
		Vector3 d = 3f * p1 - p0 - 3f * p2 + p3;
		if (tangent) {
			return 0.5f * (b + 2f * u * c + 3f * u * u * d);
		}
		return 0.5f * (2f * p1 + u * b + u * u * c + u * u * u * d);
	}
}
