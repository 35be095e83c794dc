using UnityEngine;

public class AltitudeCalculateScript : MonoBehaviour {

	public int Altitude = 0;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		Ray ray = new Ray(this.transform.position, -Vector3.up);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit)){
			
			Altitude = (int)hit.distance;
			Debug.DrawRay(ray.origin, -Vector3.up, Color.red);
		} else {
			// No hit: world y, truncated toward zero.
			Altitude = (int)this.transform.position.y;
		}
	}
}
