/*
 * Unless no_mission is set, pauses the game at scene start with the mission panel (UI) showing. It
 * resumes play, hiding the panel and showing controls and wheel, when the object named mission is
 * clicked through missionCamera.
 */
using UnityEngine;

public class Mission_script : MonoBehaviour {
	public Save_score saves;
	public GameObject UI;
	public GameObject controls;
	public GameObject wheel;
	public bool examine_mission;
	public bool no_mission;
	void Start () {
		if (!no_mission)
		{
			Time.timeScale=0;
		} else {
			Time.timeScale=1;
			UI.SetActive(false);
			controls.SetActive(true);
			wheel.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {

		

		Camera camera = GameObject.Find("missionCamera").camera;
		RaycastHit hit;
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);

		// Update still runs while timeScale is 0, so this click check works during the pause.
		if(Input.GetMouseButtonDown(0))
		if(Physics.Raycast(ray, out hit))
			if (hit.transform.name=="mission")
		{
			UI.SetActive(false);
			if (examine_mission)
			{
				Time.timeScale=1;
				controls.SetActive(true);
				wheel.SetActive(true);
			} else {
				Time.timeScale=1;
				controls.SetActive(true);
				wheel.SetActive(true);
			}
			
		}

	}
}
