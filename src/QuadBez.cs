/*
 * Evaluates a quadratic Bezier curve from a start, an end and one control point, gives its
 * derivative, and draws both as editor gizmos.
 */
using UnityEngine;
public static class QuadBez
{
	public static Vector3 Interp(Vector3 st, Vector3 en, Vector3 ctrl, float t)
	{
		float oneMinusT = 1 - t;
		// This is the Bernstein form: at t = 0.5 the weights are 0.25, 0.5 and 0.25, so the point
		// is the average of st and en pulled halfway toward ctrl.
		return oneMinusT * oneMinusT * st + 2 * oneMinusT * t * ctrl + t * t * en;
	}
	public static Vector3 Velocity(Vector3 st, Vector3 en, Vector3 ctrl, float t)
	{
		// This is the derivative of Interp with respect to t, expanded; at t = 0 it gives 2*(ctrl
		// - st), along the first control leg.
		return (2*st - 4*ctrl + 2*en)*t + 2*ctrl - 2*st;
	}
	public static void GizmoDraw(Vector3 st, Vector3 en, Vector3 ctrl, float t)
	{
		Gizmos.color = Color.red;
		Gizmos.DrawLine(st, ctrl);
		Gizmos.DrawLine(ctrl, en);
		
		Gizmos.color = Color.white;
		Vector3 prev = st;
		const int iterations = 20;
		for(int i=1; i<=iterations; ++i)
		{
			float r = (float)i / iterations;
			Vector3 point = Interp(st, en, ctrl, r);
			Gizmos.DrawLine(point, prev);
			prev = point;
		}
		
		Gizmos.color = Color.blue;
		Vector3 pointAtT = Interp(st, en, ctrl, t);
		Gizmos.DrawLine(pointAtT, pointAtT + Velocity(st, en, ctrl, t));
	}
}
