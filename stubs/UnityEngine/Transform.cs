// Stand-in for Unity's Transform: local position, rotation and scale under a parent, and their world values.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine {
	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		private N.Vector3 localPosition;
		private N.Quaternion localRotation = N.Quaternion.Identity;
		private N.Vector3 scale = N.Vector3.One;

		private N.Matrix4x4 localToWorld {
			get {
				var local = N.Matrix4x4.CreateScale(scale) * N.Matrix4x4.CreateFromQuaternion(localRotation) * N.Matrix4x4.CreateTranslation(localPosition);
				return parentTransform == null ? local : local * parentTransform.localToWorld;
			}
		}

		/// <summary>
		/// Private in this stub, unlike Unity, where lossyScale can be read publicly.
		/// </summary>
		private N.Vector3 lossyScale { get { return parentTransform == null ? scale : scale * parentTransform.lossyScale; } }

		// As in Unity, a new parent keeps the world position, rotation and scale.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				N.Vector3 worldScale = lossyScale;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				scale = value == null ? worldScale : worldScale / value.lossyScale;
			}
		}

		public Vector3 position {
			get { return localToWorld.Translation; }
			set {
				N.Matrix4x4 worldToParent = N.Matrix4x4.Identity;
				if (parentTransform != null) N.Matrix4x4.Invert(parentTransform.localToWorld, out worldToParent);
				localPosition = N.Vector3.Transform(value, worldToParent);
			}
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = N.Quaternion.Normalize(parentTransform == null ? value : N.Quaternion.Inverse(parentTransform.rotation) * value); }
		}

		public Vector3 localScale {
			get { return scale; }
			set { scale = value; }
		}

		/// <summary>
		/// Write-only in this stub, unlike Unity, whose localEulerAngles can also be read.
		/// </summary>
		public Vector3 localEulerAngles {
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		// Turns the forward (z) axis toward the point, keeping the world's up above.
		public void LookAt(Vector3 worldPosition) {
			N.Vector3 forward = N.Vector3.Normalize((N.Vector3)worldPosition - position);
			N.Vector3 right = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, forward));
			N.Vector3 up = N.Vector3.Cross(forward, right);
			rotation = N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, forward.X, forward.Y, forward.Z, 0, 0, 0, 0, 1));
		}
	}
}
