//Stand-in for the Unity engine's Transform: position, turning about the vertical axis, scale and parent.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		private Vector3 localPos = Vector3.zero;
		private Quaternion localRot = Quaternion.identity;
		private Transform parentT;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localScale = Vector3.one;

		public Vector3 localPosition {
			get{ return localPos; }
			set{ localPos = value; }
		}
		public Quaternion localRotation {
			get{ return localRot; }
			set{ localRot = value; }
		}
		public Vector3 position {
			// Parent scale is ignored here; in Unity it also scales the child's offset.
			get{ return parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
			set{ localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}
		public Quaternion rotation {
			get{ return parentT == null ? localRot : parentT.rotation * localRot; }
			set{ localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles {
			get{ return rotation.eulerAngles; }
			set{ rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}
		//Keeps the world position, as Unity does
		public Transform parent {
			get{ return parentT; }
			set{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}
		internal void SetParentLocal(Transform newParent){
			if(parentT != null){
				parentT.children.Remove(this);
			}
			parentT = newParent;
			if(newParent != null){
				newParent.children.Add(this);
			}
		}

		public void Translate(Vector3 v){
			position += rotation * v;
		}
		public void Rotate(Vector3 euler){
			localRot = localRot * Quaternion.Euler(euler.x, euler.y, euler.z);
		}
		/// <summary>
		/// Turns only about the vertical axis; Unity's LookAt also tilts toward a target above or
		/// below.
		/// </summary>
		public void LookAt(Transform target){
			Vector3 d = target.position - position;
			if(d.x != 0 || d.z != 0){
				rotation = Quaternion.Euler(0, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
			}
		}
		public Vector3 TransformDirection(Vector3 v){
			return rotation * v;
		}
	}
}
