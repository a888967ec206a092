/*
 * Checks QuadBez on one curve: its points and velocities at both ends and the middle, and the
 * gizmo lines it prints.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class QuadBezTests {
	/// <summary>
	/// Start (0,0,0), end (4,0,0) and control (2,4,0): at t = 0.5 the point is 0.25·start +
	/// 0.5·control + 0.25·end = (2, 2, 0), and the velocity 2(1−t)(control−start) + 2t(end−control)
	/// is (4, 8, 0) at t = 0.
	/// </summary>
	static readonly Vector3 st = new Vector3(0, 0, 0), en = new Vector3(4, 0, 0), ctrl = new Vector3(2, 4, 0);

	[Fact]
	public void PointVelocityAndGizmo () {
		Assert.Equal("(0.0, 0.0, 0.0)", QuadBez.Interp(st, en, ctrl, 0).ToString());
		Assert.Equal("(2.0, 2.0, 0.0)", QuadBez.Interp(st, en, ctrl, 0.5f).ToString());
		Assert.Equal("(4.0, 0.0, 0.0)", QuadBez.Interp(st, en, ctrl, 1).ToString());
		Assert.Equal("(4.0, 8.0, 0.0)", QuadBez.Velocity(st, en, ctrl, 0).ToString());
		Assert.Equal("(4.0, 0.0, 0.0)", QuadBez.Velocity(st, en, ctrl, 0.5f).ToString());
		Assert.Equal("(4.0, -8.0, 0.0)", QuadBez.Velocity(st, en, ctrl, 1).ToString());
		var output = new StringWriter();
		Console.SetOut(output);
		QuadBez.GizmoDraw(st, en, ctrl, 0.5f);
		var lines = output.ToString().Split('\n').Where(l => l.StartsWith("Gizmos.DrawLine")).ToList();
		// The 23 lines are 2 red, 20 white, then one blue line from the point (2, 2, 0) to that
		// point plus the velocity (4, 0, 0).
		Assert.Equal(23, lines.Count);
		Assert.Equal(2, lines.Take(2).Count(l => l.Contains(Color.red.ToString())));
		Assert.Equal(20, lines.Skip(2).Take(20).Count(l => l.Contains(Color.white.ToString())));
		Assert.Equal("Gizmos.DrawLine " + Color.blue + " (2.0, 2.0, 0.0) (6.0, 2.0, 0.0)", lines[22].TrimEnd());
	}
}
