// Stand-in for Unity's Transform: position kept relative to the parent, scale, facing, children.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		Vector3 localPosition;

		public Vector3 localScale = new Vector3(1, 1, 1);

		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward = new Vector3(0, 0, 1);

		public Transform parent { get; private set; }

		public Vector3 position
		{
			// Unlike Unity, parent rotation and scale are ignored here; world position is only the
			// parent's position plus the local offset.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			position = world;
			Engine.Refresh(gameObject);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 0)
				forward = direction.normalized;
		}
	}
}
