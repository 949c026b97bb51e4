/*
 * Flies this object through waypoints named w1 to wN, where N is the child count of waypoints,
 * turning toward and moving to each one in turn. The current index also lives in
 * Save_score.current_letter, so another script can skip a point by setting jump_next. Passing the
 * last point sets level_comp.
 */
using UnityEngine;

public class Planeplayer : MonoBehaviour {
	public GameObject waypoints;
	public int num_child;
	public int current_point=1;
	public float Speed = 5f;
	public GameObject target;
	public bool flight_comp;


	public bool passed;

	public Save_score saves;
	void Start () {
		// reset_this must run first so that current_letter and current_point start at 1 before the
		// first target is found.
		reset_this ();
		find_points();
		find_target();
		override_ui();
	}
	void find_points()
	{
		num_child = waypoints.transform.childCount;
	}
	void find_target()
	{
		// Example: with 3 children, passing w3 makes current_point 4, which equals num_child+1 and
		// ends the flight.
		if (current_point==(num_child+1))
		{
			flight_comp=true;
			saves.level_comp=true;
		} else 
		target = GameObject.Find("w"+current_point);
	}
	void next_point()
	{ 
		current_point =saves.current_letter+1;
		saves.current_letter = current_point;
		find_target();
	}
	void override_ui()
	{
		GameObject wheel = GameObject.Find("Wheely");
		GameObject controls = GameObject.Find("controls");
		wheel.SetActive(false);
		controls.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
		if (saves.jump_next)
		{
			saves.jump_next=false;
			next_point();
		} 
		else if (!flight_comp)
		{
			Vector3 vectorToTarget = target.transform.position - transform.position;
			Quaternion targetRotation = Quaternion.LookRotation(vectorToTarget);
			transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime*Speed/10);
			
			transform.position+=transform.forward*Speed*Time.deltaTime;
			
			float distancetotarget = Vector3.Distance(transform.position, target.transform.position);
			// A point counts as passed only after the object comes within 1 unit of it and then
			// moves more than 10 units away. If hit_now is set at that moment, the level is marked
			// failed.
			if (distancetotarget<1f && passed==false)
			{
				passed=true;
			}
			
			if (distancetotarget>10f && passed==true)
			{
				passed = false;
				if (saves.hit_now)
				{
					saves.level_failed=true;
				}
				next_point();
			}
			
		}
	}
	void reset_this()
	{
		saves.hit_now = false;
		saves.explode=false;
		saves.Letter=0;
		current_point=1;

		flight_comp=false;
		passed=false;
		saves.current_letter=1;
		saves.jump_next=false;
	}
}
