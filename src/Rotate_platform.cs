using UnityEngine;

public class Rotate_platform : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns at 15 degrees per second about the world-up axis, independent of frame rate.
		transform.Rotate(Vector3.up*Time.deltaTime*15f);
	}
}
