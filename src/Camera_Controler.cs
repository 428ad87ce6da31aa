using UnityEngine;

[System.Serializable]
public class Camera_Controler : MonoBehaviour
{
	//カメラ関連
	public Transform target;
	// Use this for initialization
	public virtual void Start(){}
	
	// Update is called once per frame
	public virtual void LateUpdate ()
	{
		float aspect = 0.5625f;
		float height = (Game_Controler.cameraSize * aspect)*2;
		Vector3 pos = transform.position;
		pos.x = 0;
		transform.position = pos;

		pos = transform.position;
		// With cameraSize 22 the height is 24.75, so the camera sits 12.375 below the target.
		pos.y = target.transform.position.y - height*1/2;
		transform.position = pos;

	}

	public virtual void Main(){}
}
