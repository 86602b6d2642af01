/*
 * Stand-in for the Unity engine's maths types (not the engine itself); rotations are handed on to
 * System.Numerics.
 */
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		internal float this[int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		const float Deg2Rad = (float)(Math.PI / 180);
		System.Numerics.Quaternion value;

		Quaternion(System.Numerics.Quaternion value)
		{
			this.value = value;
		}

		public static Quaternion identity { get { return new Quaternion(System.Numerics.Quaternion.Identity); } }

		// Unity turns about z, then x, then y: yaw, pitch and roll in System.Numerics' order.
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));
		}

		// The rotation that turns +z to forward, keeping y up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			double flat = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler(-(float)Math.Atan2(forward.y, flat) / Deg2Rad, (float)Math.Atan2(forward.x, forward.z) / Deg2Rad, 0);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(System.Numerics.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.value * b.value); }
	}
}
