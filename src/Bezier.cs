using UnityEngine;

/// <summary>
/// Cubic Bezier curve. p1 and p2 are positions, not offsets from p0 and p3. Callers move p0 and p3
/// between calls, so each point is taken from the control points as they are then.
/// </summary>
public class Bezier {

	public Vector3 p0;
	public Vector3 p1;
	public Vector3 p2;
	public Vector3 p3;

	public Bezier( Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3 )
	{
		p0 = v0;
		p1 = v1;
		p2 = v2;
		p3 = v3;
	}

	// t は 0 から 1 (0 で p0、1 で p3)
	public Vector3 GetPointAtTime( float t )
	{
		float u = 1f - t;
		return p0 * (u * u * u) + p1 * (3f * u * u * t) + p2 * (3f * u * t * t) + p3 * (t * t * t);
	}
}
