//Stand-in for the Unity engine's physics: box colliders, the CharacterController on flat ground at y = 0, raycasts and triggers.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger = false;
		public Vector3 center = Vector3.zero;

		internal virtual Vector3 Size(){
			return Vector3.one;
		}
		//World box, not turned with the object
		internal void Bounds(out Vector3 min, out Vector3 max){
			Vector3 c = transform.position + center;
			Vector3 half = Size() / 2;
			min = c - half;
			max = c + half;
		}
		internal bool active {
			get{ return enabled && !destroyed && gameObject.live; }
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;

		internal override Vector3 Size(){
			return size;
		}
	}

	public class CharacterController : Collider {
		public float height = 2;
		public float radius = 0.5f;
		private bool grounded = false;

		internal override Vector3 Size(){
			return new Vector3(radius * 2, height, radius * 2);
		}
		public bool isGrounded { get{ return grounded; } }
		/// <summary>
		/// Passes through every collider, unlike Unity's Move, which stops the controller against
		/// them and slides it along them.
		/// </summary>
		public void Move(Vector3 motion){
			Vector3 p = transform.position + motion;
			grounded = p.y <= 0;
			if(grounded){
				p.y = 0;
			}
			transform.position = p;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get{ return collider.transform; } }
	}

	public static class Physics {
		internal static List<Collider[]> ignored = new List<Collider[]>();
		private static Dictionary<Collider, List<Collider>> touching = new Dictionary<Collider, List<Collider>>();

		public static void IgnoreCollision(Collider a, Collider b){
			ignored.Add(new Collider[]{a, b});
		}
		private static bool Ignored(Collider a, Collider b){
			return ignored.Exists(p => (p[0] == a && p[1] == b) || (p[0] == b && p[1] == a));
		}

		//Nearest solid collider along the ray; triggers and colliders holding the origin are skipped
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance){
			// Layers are not checked. Skipping triggers differs from Unity, whose default settings
			// let raycasts hit trigger colliders.
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			bool found = false;
			foreach(Collider c in Colliders()){
				if(c.isTrigger){
					continue;
				}
				Vector3 min, max;
				c.Bounds(out min, out max);
				float near = float.NegativeInfinity;
				float far = float.PositiveInfinity;
				if(!Slab(origin.x, d.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, d.y, min.y, max.y, ref near, ref far) || !Slab(origin.z, d.z, min.z, max.z, ref near, ref far)){
					continue;
				}
				if(near < 0 || near > far || near > maxDistance || (found && near >= hitInfo.distance)){
					continue;
				}
				found = true;
				hitInfo.distance = near;
				hitInfo.point = origin + d * near;
				hitInfo.collider = c;
			}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo){
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		}
		private static bool Slab(float o, float d, float min, float max, ref float near, ref float far){
			if(d == 0){
				return o >= min && o <= max;
			}
			float t1 = (min - o) / d;
			float t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return true;
		}

		internal static List<Collider> Colliders(){
			List<Collider> all = new List<Collider>();
			foreach(GameObject g in Loop.objects){
				if(g.live){
					foreach(Component c in g.components){
						if(c is Collider && ((Collider)c).active){
							all.Add((Collider)c);
						}
					}
				}
			}
			return all;
		}

		//Each trigger tells its own object of every solid collider it overlaps: Enter first, then Stay
		internal static void Step(){
			// No OnTriggerExit is sent when an overlap ends, unlike Unity, which sends it to the
			// trigger's scripts.
			List<Collider> all = Colliders();
			Dictionary<Collider, List<Collider>> now = new Dictionary<Collider, List<Collider>>();
			foreach(Collider t in all){
				if(!t.isTrigger){
					continue;
				}
				Vector3 tMin, tMax;
				t.Bounds(out tMin, out tMax);
				List<Collider> before;
				touching.TryGetValue(t, out before);
				now[t] = new List<Collider>();
				foreach(Collider c in all){
					Vector3 min, max;
					c.Bounds(out min, out max);
					if(c.isTrigger || c.gameObject == t.gameObject || Ignored(t, c) || min.x > tMax.x || max.x < tMin.x || min.y > tMax.y || max.y < tMin.y || min.z > tMax.z || max.z < tMin.z){
						continue;
					}
					now[t].Add(c);
					string msg = before != null && before.Contains(c) ? "OnTriggerStay" : "OnTriggerEnter";
					foreach(Component mb in t.gameObject.components.ToArray()){
						if(mb is MonoBehaviour && !mb.destroyed && c.active){
							Messages.Call(mb, msg, c);
						}
					}
				}
			}
			touching = now;
		}
	}
}
