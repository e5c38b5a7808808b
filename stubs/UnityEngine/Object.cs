//Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour, only as src/ calls them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		private string objName = "";
		internal bool destroyed = false;

		public virtual string name {
			get{ return objName; }
			set{ objName = value; }
		}
		//Unity's fake null: a destroyed object equals null
		public static bool operator ==(Object a, Object b){
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if(aNull || bNull){
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b){
			return !(a == b);
		}
		public static implicit operator bool(Object o){
			return o != null;
		}
		public override bool Equals(object o){
			return ReferenceEquals(this, o);
		}
		public override int GetHashCode(){
			return base.GetHashCode();
		}

		//Takes effect at the end of the frame
		public static void Destroy(Object obj){
			if(obj != null){
				Loop.destroyQueue.Add(obj);
			}
		}
		/// <summary>
		/// Does nothing in this stub; in Unity the object is kept alive when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj){
		}
		/// <summary>
		/// This stub needs T to be a Component and lists only the first T on each object. Unity
		/// takes any Object type and returns every loaded active one, several per GameObject where
		/// there are several.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component {
			List<T> found = new List<T>();
			foreach(GameObject g in Loop.objects){
				T c = g.GetComponent<T>();
				if(g.live && c != null){
					found.Add(c);
				}
			}
			return found.ToArray();
		}
		//Copies the template's whole hierarchy; references inside it point at the copy's own parts
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			// Passing a Component as the template throws InvalidCastException here. Unity accepts
			// it, clones its GameObject and returns the clone's matching component.
			GameObject src = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = src.CopyTree(map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(KeyValuePair<Object, Object> pair in map){
				if(pair.Key is Component && !(pair.Key is Transform)){
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			copy.Awaken();
			return copy;
		}
		/// <summary>
		/// Only public fields are carried over. A public field holding a list or another non-Object
		/// class instance stays at the new component's default. Unity also copies private fields
		/// marked SerializeField and serializable lists.
		/// </summary>
		private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map){
			foreach(FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)){
				object v = f.GetValue(from);
				if(v is Object){
					Object mapped;
					f.SetValue(to, map.TryGetValue((Object)v, out mapped) ? mapped : v);
				}else if(v is Array){
					Array arr = (Array)((Array)v).Clone();
					for(int i = 0; i < arr.Length; i++){
						Object o = arr.GetValue(i) as Object;
						Object mapped;
						if((object)o != null && map.TryGetValue(o, out mapped)){
							arr.SetValue(mapped, i);
						}
					}
					f.SetValue(to, arr);
				}else if(v == null || f.FieldType.IsValueType || v is string){
					f.SetValue(to, v);
				}
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer = 0;
		internal bool template = false;
		internal List<Component> components = new List<Component>();
		private Transform myTransform;

		public GameObject(string newName = "New Game Object"){
			name = newName;
			myTransform = new Transform();
			myTransform.owner = this;
			components.Add(myTransform);
			Loop.objects.Add(this);
		}

		public Transform transform { get{ return myTransform; } }
		public GameObject gameObject { get{ return this; } }
		public AudioSource audio { get{ return GetComponent<AudioSource>(); } }
		public Renderer renderer { get{ return GetComponent<Renderer>(); } }
		public Collider collider { get{ return GetComponent<Collider>(); } }

		//In the scene, not a template nor part of one
		internal bool live {
			get{
				Transform t = myTransform;
				while(t.parent != null){
					t = t.parent;
				}
				return !destroyed && !t.gameObject.template;
			}
		}

		public T AddComponent<T>() where T : Component {
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.owner = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if(live && mb != null){
				mb.Awaken();
			}
			return c;
		}
		public T GetComponent<T>() where T : class {
			foreach(Component c in components){
				if(!c.destroyed && c is T){
					return c as T;
				}
			}
			return null;
		}
		public T GetComponentInChildren<T>() where T : class {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : class {
			List<T> found = new List<T>();
			foreach(GameObject g in Tree()){
				foreach(Component c in g.components){
					if(!c.destroyed && c is T){
						found.Add(c as T);
					}
				}
			}
			return found.ToArray();
		}

		//This object and all below it, parents first
		internal List<GameObject> Tree(){
			List<GameObject> all = new List<GameObject>();
			all.Add(this);
			for(int i = 0; i < all.Count; i++){
				foreach(Transform child in all[i].transform.children){
					all.Add(child.gameObject);
				}
			}
			return all;
		}

		public void SendMessage(string methodName){
			Messages.Send(new List<GameObject>{this}, methodName, false, null);
		}
		public void SendMessage(string methodName, object value){
			Messages.Send(new List<GameObject>{this}, methodName, true, value);
		}
		public void SendMessageUpwards(string methodName, object value){
			List<GameObject> chain = new List<GameObject>();
			for(Transform t = transform; t != null; t = t.parent){
				chain.Add(t.gameObject);
			}
			Messages.Send(chain, methodName, true, value);
		}
		public void BroadcastMessage(string methodName, object value){
			Messages.Send(Tree(), methodName, true, value);
		}

		/// <summary>
		/// Matches the whole name only; Unity also reads a name containing '/' as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string findName){
			foreach(GameObject g in Loop.objects){
				if(g.live && g.name == findName){
					return g;
				}
			}
			return null;
		}
		/// <summary>
		/// A tag that was never defined just gives an empty array here, unlike Unity, which throws
		/// for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string findTag){
			return Loop.objects.FindAll(g => g.live && g.tag == findTag).ToArray();
		}

		internal GameObject CopyTree(Dictionary<Object, Object> map){
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.layer = layer;
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach(Component c in components){
				if(!(c is Transform) && !c.destroyed){
					Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
					cc.owner = copy;
					copy.components.Add(cc);
					map[c] = cc;
				}
			}
			foreach(Transform child in transform.children){
				child.gameObject.CopyTree(map).transform.SetParentLocal(copy.transform);
			}
			return copy;
		}
		internal void Awaken(){
			foreach(GameObject g in Tree()){
				foreach(Component c in g.components.ToArray()){
					if(c is MonoBehaviour){
						((MonoBehaviour)c).Awaken();
					}
				}
			}
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get{ return owner; } }
		public Transform transform { get{ return owner.transform; } }
		public override string name {
			get{ return owner.name; }
			set{ owner.name = value; }
		}
		public string tag {
			get{ return owner.tag; }
			set{ owner.tag = value; }
		}
		public AudioSource audio { get{ return owner.audio; } }
		public Renderer renderer { get{ return owner.renderer; } }
		public Collider collider { get{ return owner.collider; } }

		public T GetComponent<T>() where T : class {
			return owner.GetComponent<T>();
		}
		public T GetComponentInChildren<T>() where T : class {
			return owner.GetComponentInChildren<T>();
		}
		public T[] GetComponentsInChildren<T>() where T : class {
			return owner.GetComponentsInChildren<T>();
		}
		public void SendMessage(string methodName){
			owner.SendMessage(methodName);
		}
		public void SendMessage(string methodName, object value){
			owner.SendMessage(methodName, value);
		}
		public void SendMessageUpwards(string methodName, object value){
			owner.SendMessageUpwards(methodName, value);
		}
		public void BroadcastMessage(string methodName, object value){
			owner.BroadcastMessage(methodName, value);
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable here, unlike Unity's property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started = false;

		internal void Awaken(){
			Loop.behaviours.Add(this);
			Messages.Call(this, "Awake");
		}
		public void Invoke(string methodName, float time){
			Loop.invokes.Add(new Loop.Invocation{ target = this, method = methodName, due = Time.time + time });
		}
		public void CancelInvoke(){
			Loop.invokes.RemoveAll(i => i.target == (object)this);
		}
	}

	//SendMessage's reflection: private methods too, the overload whose parameter takes the argument
	internal static class Messages {
		internal static bool Call(object target, string methodName, params object[] args){
			MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null);
			if(m == null){
				return false;
			}
			m.Invoke(target, args);
			return true;
		}
		internal static void Send(List<GameObject> objs, string methodName, bool hasArg, object value){
			bool received = false;
			foreach(GameObject g in objs){
				foreach(Component c in g.components.ToArray()){
					if(c is MonoBehaviour && !c.destroyed){
						MethodInfo m = Pick(c.GetType(), methodName, hasArg, value);
						if(m != null){
							ParameterInfo[] ps = m.GetParameters();
							object[] args = ps.Length == 0 ? new object[0] : new object[]{ hasArg ? value : ps[0].DefaultValue };
							m.Invoke(c, args);
							received = true;
						}
					}
				}
			}
			if(!received){
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
		private static MethodInfo Pick(Type t, string methodName, bool hasArg, object value){
			MethodInfo none = null;
			MethodInfo one = null;
			for(Type bt = t; bt != null && bt != typeof(MonoBehaviour); bt = bt.BaseType){
				foreach(MethodInfo m in bt.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
					if(m.Name != methodName){
						continue;
					}
					ParameterInfo[] ps = m.GetParameters();
					if(ps.Length == 0 && none == null){
						none = m;
					}else if(ps.Length == 1 && one == null){
						Type pt = ps[0].ParameterType;
						if(hasArg ? (value == null ? !pt.IsValueType : pt.IsInstanceOfType(value)) : ps[0].HasDefaultValue){
							one = m;
						}
					}
				}
			}
			return hasArg ? (one ?? none) : (none ?? one);
		}
	}
}
