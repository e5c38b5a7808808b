using UnityEngine;

public class ArrowMove : MonoBehaviour {

	private float speed = 40;
	void Start () {
		Invoke("AutoDestroy", 2);
	}
	
	void Update () {
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
	
	public void SetNewTime(float t){
		CancelInvoke();
		Invoke("AutoDestroy", t);
	}
	
	//Do Not Edit
	private void AutoDestroy(){
		Destroy(gameObject);
	}
}
