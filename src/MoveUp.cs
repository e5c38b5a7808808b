using UnityEngine;

/// <summary>
/// Rises from where it was made, or over the followed object, and removes itself after lifeTime.
/// </summary>
public class MoveUp : MonoBehaviour {

	public float speed = 1;
	public float lifeTime = 2;
	private Transform target;
	private float height = 0;
	void Start () {
		Invoke("AutoDestroy", lifeTime);
	}
	
	void Update () {
		height += speed * Time.deltaTime;
		if(target != null){
			transform.position = target.position + Vector3.up * height;
		}else{
			transform.Translate(Vector3.up * speed * Time.deltaTime);
		}
	}
	
	public void FollowObj(Transform obj){
		target = obj;
	}
	public void FollowObj(GameObject obj){
		target = obj.transform;
	}
	
	private void AutoDestroy(){
		Destroy(gameObject);
	}
}
