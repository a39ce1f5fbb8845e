/*
 * Checks MovementController frame by frame. Each mover is registered with Engine, and every
 * Engine.Frame runs one update, after which tests compare positions or rotations. The cases cover
 * moving to a point or to a followed object with speed-up and braking, moving along a direction
 * under axis locks and stop, and turning toward a direction or a look target.
 */
using System;
using UnityEngine;
using Xunit;

public class MovementTests
{
	/// <summary>
	/// Makes a running mover at (x, 0, 0) with the given acceleration and top speed, registered so
	/// that Engine.Frame updates it.
	/// </summary>
	static MovementController Mover(float x, float accel, float max)
	{
		MovementController m = new GameObject("Mover").AddComponent<MovementController>();
		m.transform.position = new Vector3(x, 0, 0);
		m.bStop = false;
		m.fAccelation = accel;
		m.fMaxSpeed = max;
		Engine.Load(m.gameObject);
		return m;
	}

	/// <summary>
	/// Runs one frame per expected x and compares to three decimal places.
	/// </summary>
	static void Steps(MovementController m, params float[] xs)
	{
		foreach (float x in xs)
		{
			Engine.Frame();
			Assert.Equal(x, m.transform.position.x, 3);
		}
	}

	[Fact]
	public void MovesToAPointSpeedingUpBrakingAndStopping()
	{
		using (new TestScene())
		{
			int arrived = 0;
			MovementController m = Mover(0, 50, 3);
			m.SetTarget(new Vector3(9.5f, 0, 0));
			m.bMoveToTarget = true;
			m.SetCallback(() => arrived++);
			// The moves per frame are 1, 2, 3, 2, 1, then 0: the mover speeds up to the cap of 3,
			// brakes, and settles at 9, half a unit short of 9.5, calling back once.
			Steps(m, 1, 3, 6, 8, 9, 9, 9);
			Assert.False(m.bMoveToTarget);
			Assert.Equal(1, arrived);
		}
	}

	[Fact]
	public void FollowsAMovingObjectAndCallsBackWhileInReach()
	{
		using (new TestScene())
		{
			int arrived = 0;
			MovementController m = Mover(0, 0, 2);
			GameObject target = new GameObject("Target");
			target.transform.position = new Vector3(5, 0, 0);
			m.SetTarget(target);
			m.bFollowTarget = m.bMoveToTarget = true;
			m.SetCallback(() => arrived++);
			// With no acceleration it moves the full 2 at once and stops at 4, one unit from the
			// target. It calls back on each of the two frames it stays in reach, and bMoveToTarget
			// stays set.
			Steps(m, 2, 4, 4, 4);
			Assert.True(m.bMoveToTarget && arrived == 2);
			target.transform.position = new Vector3(4, 6, 0);
			Engine.Frame();
			// The followed object is tracked where it is now, so one frame moves 2 units straight
			// up toward (4, 6).
			Assert.Equal(new Vector3(4, 2, 0), m.transform.position);
			// With acceleration, a slowly moving target is braked for as a still point is.
			MovementController b = Mover(0, 50, 3);
			b.SetTarget(target);
			target.transform.position = new Vector3(9.5f, 0, 0);
			b.bFollowTarget = b.bMoveToTarget = true;
			foreach (float x in new[] { 1f, 3, 6, 8, 9 })
			{
				target.transform.position += new Vector3(0.01f, 0, 0);
				Steps(b, x);
			}
		}
	}

	[Fact]
	public void MovesAlongADirectionAndHonoursAxisLocksAndStop()
	{
		using (new TestScene())
		{
			MovementController[] m = { Mover(1, 0, 5), Mover(0, 50, 1.5f), Mover(0, 0, 1), Mover(0, 0, 1), Mover(0, 0, 1), Mover(0, 0, 1) };
			m[0].bMoveToDirection = m[1].bMoveToDirection = true;
			m[0].SetDirection(new Vector3(4, 4, 0));
			m[1].SetDirection(new Vector3(0, -1, 0));
			for (int i = 2; i < 6; i++)
			{
				m[i].bMoveToTarget = true;
				m[i].vecMoveTarget = new Vector3(3, 7, 0);
			}
			m[2].bYAxis = m[3].bXAxis = m[5].bXAxis = m[5].bYAxis = false;
			m[4].bStop = true;
			Engine.Frame();
			m[0].bXAxis = false;
			Engine.Frame();
			m[0].bXAxis = true;
			m[0].SetDirection(new Vector3(1, 0, 0));
			Engine.Frame();
			// m2, with Y locked, moves along x only, and m3, with X locked, along y only. The
			// stopped m4 and the fully locked m5 stay at the origin.
			Vector3[] at = { new Vector3(9, 8, 0), new Vector3(0, -4, 0), new Vector3(2, 0, 0), new Vector3(0, 3, 0), Vector3.zero, Vector3.zero };
			for (int i = 0; i < at.Length; i++)
			{
				Assert.Equal(at[i], m[i].transform.position);
			}
		}
	}

	static void Turned(float angle, MovementController m)
	{
		Quaternion e = Quaternion.Euler(new Vector3(0, 0, angle)), r = m.transform.rotation;
		// Unit quaternions q and -q are the same rotation, so an absolute dot product of 1 means
		// the rotations are equal.
		Assert.Equal(1, Math.Abs(e.x * r.x + e.y * r.y + e.z * r.z + e.w * r.w), 4);
	}

	[Fact]
	public void TurnsToItsDirectionOrItsLookTarget()
	{
		using (new TestScene())
		{
			MovementController[] m = { Mover(0, 0, 1), Mover(0, 0, 1), Mover(0, 0, 1) };
			foreach (MovementController one in m)
			{
				one.bMoveToDirection = one.bRotatetoDirection = true;
				one.SetDirection(new Vector3(1, 0, 0));
				one.fRotateionSpeed = 50;
			}
			m[1].fRotateionSpeed = 25;
			m[2].bLookAtTarget = true;
			m[2].objLookAtTarget = new GameObject("Eye");
			Engine.Frame();
			// One frame at rotation speed 50 turns 90 degrees, and at 25 it turns half as far. The
			// look target at the origin turns m2 to -90 instead.
			Turned(90, m[0]);
			Turned(45, m[1]);
			Turned(-90, m[2]);
		}
	}
}
