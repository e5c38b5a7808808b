/*
 * Spawns the fade effect prefab, tells it to destroy itself and fade out, then after two seconds
 * sends SetTarget to the main camera so it follows this object; the camera is captured in Start
 * for that delayed call.
 */
using UnityEngine;

public class CutScene1 : MonoBehaviour {

	private GameObject mainCamera;
	
	private float timeToStart = 4f;
	// Use this for initialization
	void Start () {
		GameObject fadeOut = (GameObject)Instantiate(GameManager.instance.fadeInFx,
            Vector3.zero,
            Quaternion.identity);
		fadeOut.SendMessage("SetAutoKill");
		fadeOut.SendMessage("CallFadeOut");
		mainCamera = Camera.main.gameObject;
		Invoke("SetCameraToThis", 2);
	}
	
	// Update is called once per frame
	void Update () {
		CamMove();
	}
	
	private void CamMove(){
		
	}
	
	//Set Cam
	private void SetCameraToThis(){
		mainCamera.SendMessage("SetTarget", transform);
	}
}
