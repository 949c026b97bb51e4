using UnityEngine;

/// <summary>
/// Shows the end-of-level screens; each is wired in the scene and stays hidden until its call.
/// </summary>
public class GameManager : MonoBehaviour {
	public GameObject level_comp_screen;
	public GameObject level_failed_screen;
	public GameObject game_comp_screen;

	public void init_level_comp () {
		level_comp_screen.SetActive(true);
	}
	public void init_level_failed () {
		level_failed_screen.SetActive(true);
	}
	public void init_game_comp () {
		game_comp_screen.SetActive(true);
	}
}
