/*
 * Drives the level-select screen. On start it shows a lock over each level button from 2 to 20
 * that is beyond the saved progress, and each frame it turns a left click on a named UI object
 * into an action. The shared Save_score supplies lvl_num, the highest unlocked level, and receives
 * current_lvl when a level is chosen. Picking a level swaps in a loading sprite and then loads the
 * levels scene. Every object looked up by name must exist in the scene, because GameObject.Find
 * returns null and the GetComponent call after it would then throw.
 */
using UnityEngine;

public class Level_selection : MonoBehaviour {
	public Save_score saves;
	/// <summary>
	/// Scratch reference reused by detect_level and level_selected for each named object in turn;
	/// it carries nothing between calls.
	/// </summary>
	GameObject UI_target;
	/// <summary>
	/// Overwritten on every lookup, so any value assigned in the Inspector is replaced once Start
	/// runs detect_level.
	/// </summary>
	public UISprite yourSprite;
	void Start () {
		detect_level();
	}
	
	// Update is called once per frame
	void Update () {


		// The camera is looked up by name every frame, and the cursor position is turned into a
		// ray through that camera's view.
		Camera camera = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);

		// Only the frame in which the left button goes down counts, and only the first collider
		// the ray hits is checked; that object's name selects the action.
		if(Input.GetMouseButtonDown(0))
		if(Physics.Raycast(ray, out hit))
		{
			// These are separate ifs, not else-ifs, but the hit has a single name, so at most one
			// of them runs per click.
			if (hit.transform.name=="sound_btn")
			{
				saves.sound_fun();
			}
			if (hit.transform.name=="menu_btn")
			{
				Application.LoadLevel("menu");
			}
			if (hit.transform.name=="select_btn")
			{
				Application.LoadLevel("car_selection");
			}
			if (hit.transform.name=="more_btn")
			{
				saves.more_games_fun();
			}
			if (hit.transform.name=="skip_btn")
			{
				// Shows an interstitial ad through the ad plugin's singleton; no scene change or
				// saved value follows from it here.
				VungleAd.Instance().PlayInterstitialAd();
			}


			// Level 1 is always playable. Each later button N acts only when lvl_num is at least
			// N, matching the locks drawn by detect_level. For example, with lvl_num 4, clicks on
			// btn1 to btn4 start a level and a click on btn5 does nothing.
			if (hit.transform.name=="btn1")
			{
				level_selected(1);
			}
			if (hit.transform.name=="btn2" && saves.lvl_num>=2)
			{
				level_selected(2);
			}
			if (hit.transform.name=="btn3" && saves.lvl_num>=3)
			{
				level_selected(3);
			}
			if (hit.transform.name=="btn4" && saves.lvl_num>=4)
			{
				level_selected(4);
			}			
			if (hit.transform.name=="btn5" && saves.lvl_num>=5)
			{
				level_selected(5);
			}
			if (hit.transform.name=="btn6" && saves.lvl_num>=6)
			{
				level_selected(6);
			}
			if (hit.transform.name=="btn7" && saves.lvl_num>=7)
			{
				level_selected(7);
			}
			if (hit.transform.name=="btn8" && saves.lvl_num>=8)
			{
				level_selected(8);
			}
			if (hit.transform.name=="btn9" && saves.lvl_num>=9)
			{
				level_selected(9);
			}
			if (hit.transform.name=="btn10" && saves.lvl_num>=10)
			{
				level_selected(10);
			}
			if (hit.transform.name=="btn11" && saves.lvl_num>=11)
			{
				level_selected(11);
			}
			if (hit.transform.name=="btn12" && saves.lvl_num>=12)
			{
				level_selected(12);
			}
			if (hit.transform.name=="btn13" && saves.lvl_num>=13)
			{
				level_selected(13);
			}
			if (hit.transform.name=="btn14" && saves.lvl_num>=14)
			{
				level_selected(14);
			}
			if (hit.transform.name=="btn15" && saves.lvl_num>=15)
			{
				level_selected(15);
			}
			if (hit.transform.name=="btn16" && saves.lvl_num>=16)
			{
				level_selected(16);
			}
			if (hit.transform.name=="btn17" && saves.lvl_num>=17)
			{
				level_selected(17);
			}
			if (hit.transform.name=="btn18" && saves.lvl_num>=18)
			{
				level_selected(18);
			}
			if (hit.transform.name=="btn19" && saves.lvl_num>=19)
			{
				level_selected(19);
			}
			if (hit.transform.name=="btn20" && saves.lvl_num>=20)
			{
				level_selected(20);
			}

		}



		
	}
	/// <summary>
	/// Sets every lock first and then clears them in order up to lvl_num, so the result depends
	/// only on the current progress and not on what the sprites showed before.
	/// </summary>
	void detect_level()
	{
		// Sets the loading indicator to NONE, the same sprite name used below to clear a lock, so
		// it is not shown until a level is picked.
		UI_target = GameObject.Find("loading_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="NONE";

		// Levels 2 to 20 start locked. There is no lock1 because button 1 is never gated.
		UI_target = GameObject.Find("lock2");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock3");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock4");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock5");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock6");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock7");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock8");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock9");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock10");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock11");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock12");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock13");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock14");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock15");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock16");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock17");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock18");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock19");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		UI_target = GameObject.Find("lock20");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="lock";

		// Worked case: lvl_num 3 clears lock2 and lock3 and leaves lock4 to lock20 showing the
		// lock. A lvl_num of 20 or more clears all of them, and 1 or less clears none.
		if (saves.lvl_num>=2)
		{
			UI_target = GameObject.Find("lock2");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=3)
		{
			UI_target = GameObject.Find("lock3");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=4)
		{
			UI_target = GameObject.Find("lock4");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=5)
		{
			UI_target = GameObject.Find("lock5");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=6)
		{
			UI_target = GameObject.Find("lock6");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=7)
		{
			UI_target = GameObject.Find("lock7");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=8)
		{
			UI_target = GameObject.Find("lock8");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=9)
		{
			UI_target = GameObject.Find("lock9");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=10)
		{
			UI_target = GameObject.Find("lock10");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=11)
		{
			UI_target = GameObject.Find("lock11");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=12)
		{
			UI_target = GameObject.Find("lock12");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=13)
		{
			UI_target = GameObject.Find("lock13");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=14)
		{
			UI_target = GameObject.Find("lock14");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=15)
		{
			UI_target = GameObject.Find("lock15");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=16)
		{
			UI_target = GameObject.Find("lock16");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=17)
		{
			UI_target = GameObject.Find("lock17");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=18)
		{
			UI_target = GameObject.Find("lock18");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=19)
		{
			UI_target = GameObject.Find("lock19");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
		if (saves.lvl_num>=20)
		{
			UI_target = GameObject.Find("lock20");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName="NONE";
		}
	}
	/// <summary>
	/// Reached only from Update after the unlock check has passed, with num from 1 to 20.
	/// </summary>
	void level_selected(int num)
	{
		// The loading sprite is swapped in before the scene change is requested.
		UI_target = GameObject.Find("loading_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName="loading";
		// save_progress in Save_score compares current_lvl with lvl_num to decide whether
		// finishing this level unlocks the next one, so it has to be set here before the scene
		// changes.
		saves.current_lvl=num;
		Application.LoadLevel("levels");
	}
}
