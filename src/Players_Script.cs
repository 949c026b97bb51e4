using UnityEngine;

/// <summary>
/// Loops forever through w1 to w4 in order; all four must be assigned or LookAt and MoveTowards get
/// a null target.
/// </summary>
public class Players_Script : MonoBehaviour {
	public Transform w1;
	public Transform w2;
	public Transform w3;
	public Transform w4;
	private Transform target;
	private int current_point=1;
	public float speed=5.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (current_point==1)
		{
			target=w1;
		}
		if (current_point==2)
		{
			target=w2;
		}
		if (current_point==3)
		{
			target=w3;
		}
		if (current_point==4)
		{
			target=w4;
		}
		transform.LookAt(target);


		var step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);

		var distance = Vector3.Distance(transform.position, target.position);
		// MoveTowards stops on the point, so the walker always comes within 1 of it and moves on.
		if (distance<1)
		{
			change_point(current_point);
		}
	}
	void change_point(int num)
	{
		if (num==1) {current_point=2;}
		if (num==2) {current_point=3;}
		if (num==3) {current_point=4;}
		if (num==4) {current_point=1;}
	}
}
