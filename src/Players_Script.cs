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
	private int t=1;
	public float speed=5.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (t==1)
		{
			target=w1;
		}
		if (t==2)
		{
			target=w2;
		}
		if (t==3)
		{
			target=w3;
		}
		if (t==4)
		{
			target=w4;
		}
		transform.LookAt(target);


		var step = (speed) * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);

		var distance = Vector3.Distance(transform.position, target.transform.position);
		// The 1-unit threshold has to exceed one frame's step, otherwise the move could overshoot
		// the point; MoveTowards clamps to the target, so it always arrives.
		if (distance<1)
		{
			change_t(t);
		}
	}
	void change_t(int num)
	{
		if (num==1) {t=2;}
		if (num==2) {t=3;}
		if (num==3) {t=4;}
		if (num==4) {t=1;}
	}
}
