//Stand-in for the Unity engine's built-in components: Renderer, Camera, Light, audio, Animation, NavMeshAgent, TextMesh, GUISkin.
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Camera : Behaviour {
		//The first enabled camera tagged MainCamera
		public static Camera main {
			get{
				foreach(GameObject g in Loop.objects){
					Camera c = g.GetComponent<Camera>();
					if(g.live && g.tag == "MainCamera" && c != null && c.enabled){
						return c;
					}
				}
				return null;
			}
		}
	}

	public class Light : Behaviour {
	}

	public class AudioListener : Behaviour {
	}

	//A blank placeholder clip of one second
	public class AudioClip : Object {
		public float length = 1;
	}

	public class AudioSource : Behaviour {
		//Every clip played, by name, for the example to list
		public static List<string> played = new List<string>();

		public float volume = 1;
		public bool loop = false;
		private AudioClip myClip;
		private bool playing = false;
		private float startTime = 0;

		//Another clip stops the one playing
		public AudioClip clip {
			get{ return myClip; }
			set{
				if(value != myClip){
					playing = false;
				}
				myClip = value;
			}
		}
		public bool isPlaying {
			get{ return playing && clip != null && (loop || Time.time < startTime + clip.length); }
		}
		public void Play(){
			playing = true;
			startTime = Time.time;
			if(clip != null){
				played.Add(clip.name);
			}
		}
		public void Stop(){
			playing = false;
		}
	}

	public enum WrapMode { Default, Once, Loop, ClampForever }

	//A blank placeholder state, one second long, for any clip name
	public class AnimationState {
		public WrapMode wrapMode = WrapMode.Default;
		public int layer = 0;
		public float speed = 1;
		public float length = 1;

		public void AddMixingTransform(Transform mix){
		}
	}

	public class Animation : Behaviour {
		public WrapMode wrapMode = WrapMode.Default;
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private string baseClip = "";
		private string onceClip = "";
		private float onceEnd = 0;

		public AnimationState this[string clipName] {
			get{
				if(!states.ContainsKey(clipName)){
					states[clipName] = new AnimationState();
				}
				return states[clipName];
			}
		}
		//A clip played once on an upper layer shows over the base clip until it ends
		public void CrossFade(string clipName){
			AnimationState s = this[clipName];
			if(s.layer > 0 && s.wrapMode == WrapMode.Once){
				onceClip = clipName;
				onceEnd = Time.time + s.length;
			}else{
				baseClip = clipName;
			}
		}
		public void Stop(){
			baseClip = "";
			onceClip = "";
		}
		//Stand-in only: the clip playing now
		public string playing {
			get{ return onceClip != "" && Time.time < onceEnd ? onceClip : baseClip; }
		}
	}

	//Walks straight toward its destination on the flat ground
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public float stoppingDistance = 0;
		private Vector3 destination;
		private bool hasPath = false;
		private bool stopped = false;

		public float remainingDistance {
			get{
				if(!hasPath){
					return 0;
				}
				Vector3 d = destination - transform.position;
				d.y = 0;
				return d.magnitude;
			}
		}
		public bool SetDestination(Vector3 target){
			destination = target;
			hasPath = true;
			stopped = false;
			return true;
		}
		public void Stop(){
			stopped = true;
		}
		internal void Step(){
			float left = remainingDistance;
			if(!enabled || stopped || !hasPath || left <= stoppingDistance){
				return;
			}
			Vector3 d = destination - transform.position;
			d.y = 0;
			transform.rotation = Quaternion.Euler(0, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
			transform.position += d.normalized * System.Math.Min(speed * Time.deltaTime, left);
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUISkin : Object {
	}
}
