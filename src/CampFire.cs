using UnityEngine;

public class CampFire : MonoBehaviour {

	public Light light;
	
	// Update is called once per frame
	private float timeOn;
	void Update () {
		// Random speed between 5 and 10 per second, so the light toggles roughly every 0.06 to
		// 0.12 seconds.
		timeOn += Time.deltaTime * Random.Range(5, 10);
		if(timeOn > 0.6f){
			timeOn = 0;
			light.enabled = !light.enabled;
		}
	}
}
