using UnityEngine;

/// <summary>
/// Scene singleton holding the clips, indexed by SoundType and AmbienceType.
/// </summary>
public class SceneSounds : MonoBehaviour {

	public static SceneSounds instance;
	public AudioClip[] sounds;
	public AudioClip[] ambiences;
	
	void Awake(){
		if (SceneSounds.instance != null){
            Destroy(gameObject);
            return;
        }
        instance = this;
	}
	//Public:
	public AudioClip GetSound(SoundType sndType){
		return sounds[(int)sndType];
	}
	public AudioClip GetAmbience(AmbienceType ambType){
		return ambiences[(int)ambType];
	}
	public void PlayMiscSound(SoundType sndType){
		audio.clip = GetSound(sndType);
		audio.Play();
	}
}
