/*
 * Picks an ambient clip for the attached audio source every frame from the chosen sound type and
 * the scene's day period, then starts playback if the source is silent. Forest switches between a
 * daytime and a night clip, campfire always uses its own clip, and none leaves the clip as it is.
 */
using UnityEngine;

public class Ambience : MonoBehaviour {
	public enum SoundAmbience {none, forest, campfire};
	public SoundAmbience soundType = SoundAmbience.none;
	void Start () {
	
	}
	
	void Update () {
		ChangeAmbience();
	}
	//Methods
	private void ChangeAmbience(){
		if(soundType == SoundAmbience.forest){
			// The dawn, morning and midday group and afternoon both select the same no-wind forest
			// clip; any period not tested here leaves the current clip unchanged.
			if(SceneManager.instance.GetDayPeriod() == DayTimePeriod.dawn || SceneManager.instance.GetDayPeriod() == DayTimePeriod.morning || SceneManager.instance.GetDayPeriod() == DayTimePeriod.midday){
				audio.clip = SceneSounds.instance.GetAmbience(AmbienceType.forest_NoWind);
			}else if(SceneManager.instance.GetDayPeriod() == DayTimePeriod.afternoon){ 
				audio.clip = SceneSounds.instance.GetAmbience(AmbienceType.forest_NoWind);
			}else if(SceneManager.instance.GetDayPeriod() == DayTimePeriod.night || SceneManager.instance.GetDayPeriod() == DayTimePeriod.midnight){
				audio.clip = SceneSounds.instance.GetAmbience(AmbienceType.night_NoWind);
			}
		}else if(soundType == SoundAmbience.campfire){
			audio.clip = SceneSounds.instance.GetAmbience(AmbienceType.campFire);
		}
		// Play restarts a clip that is already running, so it is called only when the source is
		// idle, letting the clip reassigned each frame keep playing.
		if(!audio.isPlaying){
			audio.Play();
		}
	}
}
