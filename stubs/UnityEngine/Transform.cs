// Stand-in for Unity's Transform: parent and children, path lookup, local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentValue; }
			set { SetParent(value, true); }
		}

		/// <summary>
		/// With worldPositionStays only the world position and rotation are restored; Unity also
		/// adjusts localScale to keep the world scale.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 position = this.position;
			Quaternion rotation = this.rotation;
			bool before = gameObject.activeInHierarchy;
			if (null != (object)parentValue) parentValue.children.Remove(this);
			parentValue = newParent;
			if (null != (object)newParent) newParent.children.Add(this);
			if (worldPositionStays)
			{
				this.position = position;
				this.rotation = rotation;
			}
			Player.ActiveChanged(gameObject, before);
		}

		public Transform root
		{
			get { return null == (object)parentValue ? this : parentValue.root; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		internal List<Transform> Children()
		{
			return new List<Transform>(children);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return Children().GetEnumerator();
		}

		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.children)
				{
					if (child.gameObject.name == part && false == child.destroyed)
					{
						next = child;
						break;
					}
				}
				if (null == (object)next) return null;
				current = next;
			}
			return current;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public void DetachChildren()
		{
			foreach (Transform child in Children())
				child.parent = null;
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				return null == (object)parentValue ? s : Vector3.Scale(parentValue.lossyScale, s);
			}
		}

		public Vector3 position
		{
			get { return null == (object)parentValue ? localPosition : parentValue.TransformPoint(localPosition); }
			set { localPosition = null == (object)parentValue ? value : parentValue.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return null == (object)parentValue ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = null == (object)parentValue ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			Vector3 s = lossyScale;
			return new Vector3(0 == s.x ? 0 : local.x / s.x, 0 == s.y ? 0 : local.y / s.y, 0 == s.z ? 0 : local.z / s.z);
		}

		public void Translate(Vector3 translation)
		{
			// The move is in the parent's space, turned by the local rotation only; Unity's
			// Translate moves along the object's world rotation in world units.
			localPosition += localRotation * translation;
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z));
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

	}
}
