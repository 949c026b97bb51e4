/*
 * Holds the game's shared state on one object that survives scene loads, and copies level
 * progress, score and car unlock flags to and from PlayerPrefs. Other scripts read and write its
 * public fields directly. Only lvl_num, current_score and car2_u to car18_u are stored by
 * save_progress and restored by load_game. A missing save is detected by lvl_num reading as 0.
 */
using UnityEngine;

public class Save_score : MonoBehaviour {
	public bool drifting;
	public int Letter;
	public int current_letter;
	public bool jump_next;
	public bool hit_now;
	public bool explode;
	public bool level_comp;
	public bool level_failed;

	public bool mute;
	public bool people_on;
	public int gem1;
	public int gem2;
	public int gem3;
	public int gem4;
	public bool skip_menu;

	/// <summary>
	/// Highest unlocked level, starting at 1; the level-select screen opens buttons up to this
	/// number.
	/// </summary>
	public int lvl_num=1;
	public int current_score=0;

	public int stars;
	public int selected_car=1;

	public int current_lvl =1;
	public int current_price;
	public string game_mode="high";
	public int lang_setup=1;
	//CARS-------
	public int car_unlocked=1;
	public int car1_u=1;
	public int car2_u=0;
	public int car3_u=0;
	public int car4_u=0;
	public int car5_u=0;
	public int car6_u=0;
	public int car7_u=0;
	public int car8_u=0;
	public int car9_u=0;
	public int car10_u=0;
	public int car11_u=0;
	public int car12_u=0;
	public int car13_u=0;
	public int car14_u=0;
	public int car15_u=0;
	public int car16_u=0;
	public int car17_u=0;
	public int car18_u=0;

	void Awake () {
		// A reloaded scene brings a second copy; the kept one stays and the new one goes.
		if (FindObjectsOfType(typeof(Save_score)).Length > 1) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
	}
	void Start () {
		// GetInt returns 0 for a missing key, so 0 is taken to mean that no save exists yet.
		if (PlayerPrefs.GetInt("lvl_num")==0)
		{
			Debug.Log ("Creating Save");
			// assign_vars only writes the default keys; the fields keep their initial values,
			// which match those defaults.
			assign_vars();
		}
		else {
			load_game();
			Debug.Log ("Save Exist");
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Progress advances only when the level just won is the furthest unlocked one; replaying
	/// an earlier level or failing does not skip ahead.
	/// </summary>
	public void save_progress()
	{
		level_comp=true;
		// Example: current_lvl 3 and lvl_num 3 with level_failed false raise lvl_num to 4, while
		// replaying level 2 leaves lvl_num at 3.
		if (current_lvl==lvl_num && !level_failed)
		{
			lvl_num++;
		}
		// The stars key holds current_score, and load_game reads it back into current_score, not
		// into stars.
		PlayerPrefs.SetInt("stars",current_score);
		PlayerPrefs.SetInt("lvl_num",lvl_num);
		PlayerPrefs.SetInt("cu2",car2_u);
		PlayerPrefs.SetInt("cu3",car3_u);
		PlayerPrefs.SetInt("cu4",car4_u);
		PlayerPrefs.SetInt("cu5",car5_u);
		PlayerPrefs.SetInt("cu6",car6_u);
		PlayerPrefs.SetInt("cu7",car7_u);
		PlayerPrefs.SetInt("cu8",car8_u);
		PlayerPrefs.SetInt("cu9",car9_u);
		PlayerPrefs.SetInt("cu10",car10_u);
		PlayerPrefs.SetInt("cu11",car11_u);
		PlayerPrefs.SetInt("cu12",car12_u);
		PlayerPrefs.SetInt("cu13",car13_u);
		PlayerPrefs.SetInt("cu14",car14_u);
		PlayerPrefs.SetInt("cu15",car15_u);
		PlayerPrefs.SetInt("cu16",car16_u);
		PlayerPrefs.SetInt("cu17",car17_u);
		PlayerPrefs.SetInt("cu18",car18_u);
	}
	public void load_game()
	{
		lvl_num=PlayerPrefs.GetInt("lvl_num");
		current_score=PlayerPrefs.GetInt("stars");
		car2_u=PlayerPrefs.GetInt("cu2");
		car3_u=PlayerPrefs.GetInt("cu3");
		car4_u=PlayerPrefs.GetInt("cu4");
		car5_u=PlayerPrefs.GetInt("cu5");
		car6_u=PlayerPrefs.GetInt("cu6");
		car7_u=PlayerPrefs.GetInt("cu7");
		car8_u=PlayerPrefs.GetInt("cu8");
		car9_u=PlayerPrefs.GetInt("cu9");
		car10_u=PlayerPrefs.GetInt("cu10");
		car11_u=PlayerPrefs.GetInt("cu11");
		car12_u=PlayerPrefs.GetInt("cu12");
		car13_u=PlayerPrefs.GetInt("cu13");
		car14_u=PlayerPrefs.GetInt("cu14");
		car15_u=PlayerPrefs.GetInt("cu15");
		car16_u=PlayerPrefs.GetInt("cu16");
		car17_u=PlayerPrefs.GetInt("cu17");
		car18_u=PlayerPrefs.GetInt("cu18");
	}
	public void assign_vars()
	{
		PlayerPrefs.SetInt("lvl_num", 1);
		PlayerPrefs.SetInt("stars", 0);
		PlayerPrefs.SetInt("car_unlocked",1);
		PlayerPrefs.SetInt("cu2", 0);
		PlayerPrefs.SetInt("cu3", 0);
		PlayerPrefs.SetInt("cu4", 0);
		PlayerPrefs.SetInt("cu5", 0);
		PlayerPrefs.SetInt("cu6", 0);
		PlayerPrefs.SetInt("cu7", 0);
		PlayerPrefs.SetInt("cu8", 0);
		PlayerPrefs.SetInt("cu9", 0);
		PlayerPrefs.SetInt("cu10",0);
		PlayerPrefs.SetInt("cu11",0);
		PlayerPrefs.SetInt("cu12",0);
		PlayerPrefs.SetInt("cu13",0);
		PlayerPrefs.SetInt("cu14",0);
		PlayerPrefs.SetInt("cu15",0);
		PlayerPrefs.SetInt("cu16",0);
		PlayerPrefs.SetInt("cu17",0);
		PlayerPrefs.SetInt("cu18",0);
	}	
	public void more_games_fun()
	{
		try
		{
			// If opening the store link throws, the web store page is tried instead.
			Application.OpenURL("market://search?q=pub:ExamplePublisher");
		}
		catch
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ExamplePublisher");
		}
	}

	public void sound_fun() 
	{
	// Toggles both the mute flag and the AudioSource on this same object, so that object needs an
	// AudioSource attached.
	if (mute==false)
		{
			mute=true;
			audio.mute=true;
		} else {
			mute=false;
			audio.mute=false;
		}
	
	}
}
