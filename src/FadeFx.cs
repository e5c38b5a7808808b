using UnityEngine;

/// <summary>
/// Full-screen fade: fadeOut clears the screen over fadeTime, fadeIn darkens it; with auto-kill it
/// removes itself when the fade ends.
/// </summary>
public class FadeFx : MonoBehaviour {

	public GUISkin gui1;
	public FadeType fadeType = FadeType.fadeIn;
	public float fadeTime = 2;
	private float alpha = 1;
	private bool fading = false;
	private bool autoKill = false;
	
	void Update () {
		if(fading){
			if(fadeType == FadeType.fadeOut){
				alpha -= Time.deltaTime / fadeTime;
			}else{
				alpha += Time.deltaTime / fadeTime;
			}
			if(alpha <= 0 || alpha >= 1){
				fading = false;
				if(autoKill){
					Destroy(gameObject);
				}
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
		alpha = 1;
		fading = true;
	}
}
