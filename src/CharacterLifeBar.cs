using UnityEngine;

/// <summary>
/// Billboard that turns the bar toward the main camera every frame.
/// </summary>
public class CharacterLifeBar : MonoBehaviour {
	
	private Transform mainCam;
	// Use this for initialization
	void Start () {
		mainCam = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(mainCam);
	}
}
