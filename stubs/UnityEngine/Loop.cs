//Stand-in only, not part of Unity: the frame loop that plays the engine's part for the example and the tests.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Loop {
		internal class Invocation {
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		public const float frameTime = 1f / 30;
		public static int frameCount = 0;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();

		//A template: kept out of the loop and never awoken, copied by Instantiate
		public static GameObject Prefab(string name){
			GameObject g = new GameObject(name);
			g.template = true;
			return g;
		}

		public static void Run(int frames){
			for(int i = 0; i < frames; i++){
				Frame();
			}
		}

		public static void Frame(){
			frameCount++;
			Input.NextFrame();
			List<MonoBehaviour> toStart = Running(false);
			while(toStart.Count > 0){
				foreach(MonoBehaviour b in toStart){
					b.started = true;
					Messages.Call(b, "Start");
				}
				toStart = Running(false);
			}
			Phase("Update");
			Physics.Step();
			foreach(GameObject g in objects.ToArray()){
				NavMeshAgent agent = g.GetComponent<NavMeshAgent>();
				if(agent != null && g.live){
					agent.Step();
				}
			}
			Phase("LateUpdate");
			GUI.labels.Clear();
			Phase("OnGUI");
			foreach(Invocation inv in invokes.ToArray()){
				if(inv.due <= Time.time + 0.0001f && invokes.Contains(inv)){
					invokes.Remove(inv);
					if(inv.target != null && inv.target.gameObject.live){
						Messages.Call(inv.target, inv.method);
					}
				}
			}
			DestroyQueued();
		}

		private static List<MonoBehaviour> Running(bool started){
			return behaviours.FindAll(b => b.started == started && b.enabled && !b.destroyed && b.gameObject.live);
		}
		private static void Phase(string method){
			foreach(MonoBehaviour b in Running(true)){
				if(b.enabled && !b.destroyed && b.gameObject.live){
					Messages.Call(b, method);
				}
			}
		}

		private static void DestroyQueued(){
			List<Object> queue = destroyQueue;
			destroyQueue = new List<Object>();
			foreach(Object o in queue){
				if(o.destroyed){
					continue;
				}
				if(o is GameObject){
					GameObject g = (GameObject)o;
					List<GameObject> tree = g.Tree();
					foreach(GameObject t in tree){
						foreach(Component c in t.components.ToArray()){
							DestroyComponent(c);
						}
					}
					g.transform.SetParentLocal(null);
					foreach(GameObject t in tree){
						t.destroyed = true;
						objects.Remove(t);
					}
				}else{
					Component c = (Component)o;
					DestroyComponent(c);
					c.gameObject.components.Remove(c);
				}
			}
		}
		private static void DestroyComponent(Component c){
			if(c is MonoBehaviour){
				Messages.Call(c, "OnDestroy");
				behaviours.Remove((MonoBehaviour)c);
				invokes.RemoveAll(i => i.target == (object)c);
			}
			c.destroyed = true;
		}

		//Clears the scene and the engine's state, for a fresh start
		public static void Reset(){
			foreach(GameObject g in objects){
				g.destroyed = true;
				foreach(Component c in g.components){
					c.destroyed = true;
				}
			}
			objects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			Physics.ignored.Clear();
			frameCount = 0;
			Input.Reset();
			AudioSource.played.Clear();
			GUI.labels.Clear();
			// Reseeding gives every fresh scene the same random numbers; Unity does not reset its
			// random state on a new scene.
			Random.seed = 0;
		}
	}
}
