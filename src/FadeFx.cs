using UnityEngine;

/// <summary>
/// Full-screen cover that fades out over fadeTime once told to; with auto-kill it removes itself
/// when the fade ends.
/// </summary>
public class FadeFx : MonoBehaviour {

	public GUISkin gui1;
	public float fadeTime = 2;
	private FadeType fadeType = FadeType.fadeIn;
	private float alpha = 1;
	private bool autoKill = false;
	
	void Update () {
		if(fadeType == FadeType.fadeOut){
			alpha -= Time.deltaTime / fadeTime;
			if(alpha <= 0 && autoKill){
				Destroy(gameObject);
			}
		}
	}
	
	void OnGUI(){
		GUI.skin = gui1;
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "", "fadeBox");
	}
	
	public void SetAutoKill(){
		autoKill = true;
	}
	public void CallFadeOut(){
		fadeType = FadeType.fadeOut;
	}
}
