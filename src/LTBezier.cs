using UnityEngine;

/// <summary>
/// A Vector3 path that uses bezier curves to smooth its path creation.
/// </summary>
public class LTBezier
{
	public float length;

	private Vector3 a;
	private Vector3 aa;
	private Vector3 bb;
	private Vector3 cc;
	private float len;
	private float[] arcLengths;

	/// <param name="a">
	/// The position that will be start of the curve.
	/// </param>
	/// <param name="b">
	/// A control point for the path, not an actual point the path will follow.
	/// </param>
	/// <param name="c">
	/// A control point for the path, not an actual point the path will follow.
	/// </param>
	/// <param name="d">
	/// The position that will be the end of the curve.
	/// </param>
	/// <param name="precision">
	/// A <see cref="System.Single"/> that determines how precise the speed of the path will be, this is given a default value like 0.01f in <see cref="LeanTween"/>
	/// </param>
	public LTBezier( Vector3 a, Vector3 b, Vector3 c, Vector3 d, float precision )
	{
		this.a = a;
		// Cubic in polynomial form, p(t) = ((aa t + bb) t + cc) t + a, the same curve as the
		// four-point Bezier with fewer operations per evaluation.
		this.aa = -a + 3f * (b - c) + d;
		this.bb = 3f * (a + c) - 6f * b;
		this.cc = 3f * (b - a);

		// Samples 1/precision points; precision 0.01 gives 100 segments and 101 cumulative arc
		// lengths, with index 0 at zero.
		len = 1f / precision;
		arcLengths = new float[(int)len + 1];
		arcLengths[0] = 0;

		Vector3 ov = a;
		Vector3 v;

		float clen = 0.0f;
		for (int i = 1; i <= len; i++) {
			v = bezierPoint (i * precision);
			clen += (ov - v).magnitude;
			this.arcLengths [i] = clen;
			ov = v;
		}
		// Length is the summed chord lengths, slightly under the true arc; smaller precision
		// tightens it.
		this.length = clen;
	}

	/// <summary>
	/// Converts a length fraction u to curve parameter t, so equal steps in u travel equal distance
	/// along the path.
	/// </summary>
	private float map( float u )
	{
		float targetLength = u * this.arcLengths[ (int)len ];
		int low = 0;
		int high = (int)len;
		int index = 0;
		// Binary search for the first sample whose arc length is not below the target.
		while (low < high) {
			index = low + (int)( ( high - low ) / 2.0f ); // less than
			if (this.arcLengths [index] < targetLength) {
				low = index + 1;
			} else {
				high = index;
			}
		}

		// Steps back to the segment that starts at or below the target, so interpolation runs
		// between index and index + 1.
		if (this.arcLengths [index] > targetLength) {
			index--;
		}

		if (index < 0) {
			index = 0;
		}

		// Linear interpolation inside the segment. Example: len 100, index 40, target halfway to
		// index 41 gives 40.5 / 100 = 0.405.
		return (index + (targetLength - this.arcLengths [index]) / (this.arcLengths [index + 1] - this.arcLengths [index])) / len;
	}

	private Vector3 bezierPoint( float t )
	{
		return ((aa * t + bb) * t + cc) * t + a;
	}

	/// <summary>
	/// Use this to retrieve a Vector3 at a percent of completion t. Example to retrieve the halfway spot of your path: <c>LTBezier.point(0.5f)</c>.
	/// </summary>
	/// <returns>
	/// A <see cref="Vector3"/>
	/// </returns>
	/// <param name="t">
	/// A <see cref="System.Single"/>, should be between 0f and 1f.
	/// </param>
	public Vector3 point( float t )
	{
		return bezierPoint (map(t));
	}
}
