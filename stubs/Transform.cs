// Stand-in for Unity's Transform and RectTransform: position, rotation and scale in a parent hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}

		internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 d = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		/// <summary>
		/// Only a setter here, unlike Unity, where eulerAngles can also be read.
		/// </summary>
		public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right
		{
			get => rotation * Vector3.right;
			set => rotation = Quaternion.FromToRotation(Vector3.right, value);
		}

		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) => rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		internal void TakeOver(Transform old)
		{
			localPosition = old.localPosition;
			localRotation = old.localRotation;
			localScale = old.localScale;
			parentTransform = old.parentTransform;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(old)] = this;
			children = old.children;
			foreach (var c in children) c.parentTransform = this;
		}

		internal override void Copied(Dictionary<Object, Object> map)
		{
			parentTransform = parentTransform == null ? null : (Transform)map.GetValueOrDefault(parentTransform);
			children = children.ConvertAll(c => (Transform)map[c]);
		}
	}

	public class RectTransform : Transform
	{
	}
}
