// Stand-in for UnityEngine's Transform and RectTransform: a hierarchy of local position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Vector3.Scale(Inverse(parent.lossyScale), Quaternion.Inverse(parent.rotation) * (value - parent.position)); }
		}
		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
		static Vector3 Inverse(Vector3 s) { return new Vector3(1 / s.x, 1 / s.y, 1 / s.z); }

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Compares the names of direct children only; Unity's Transform.Find also follows a path
		/// such as "a/b" down the hierarchy.
		/// </summary>
		public Transform Find(string n) { return children.Find(c => c.name == n); }
		public Transform FindChild(string n) { return Find(n); }
		public Transform GetChild(int index) { return children[index]; }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
	}

	public class RectTransform : Transform { }
}
