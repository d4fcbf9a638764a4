// Stand-in for Unity's Quaternion; System.Numerics does the arithmetic, with Unity's order of Euler angles (z, then x, then y).
using N = System.Numerics;

namespace UnityEngine {
	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion Euler(float x, float y, float z) {
			const float degrees = (float)System.Math.PI / 180;
			return N.Quaternion.CreateFromYawPitchRoll(y * degrees, x * degrees, z * degrees);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point) { return N.Vector3.Transform(point, rotation); }

		public static implicit operator N.Quaternion(Quaternion q) { return new N.Quaternion(q.x, q.y, q.z, q.w); }

		public static implicit operator Quaternion(N.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }
	}
}
