/*
 * Runs one level for the player's vehicle: fuel drains every frame and Enemy-tagged collisions cut
 * health, and either reaching zero fails the level. Coming to rest inside the "Parking" trigger
 * completes it, and touching pickups named coin, bag or gold adds score. The shared saves flags
 * level_comp and level_failed keep each outcome from firing twice, and level_fin then saves
 * progress, hides the parking and controls, and freezes time.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour {
	public  Save_score saves;
	public float health = 100;
	public float fuel = 100;
	public GameObject ctr_obj; 
	public GameManager manager;
	GameObject parking_obj;
	public GameObject parking;
	public bool pickup_mission;
	GameObject UI_target;
	public UISlider yourSlider;
	public GameObject effect;
	// Use this for initialization
	void Start () {
		// In pickup missions the parking target starts inactive, so its trigger cannot complete
		// the level until it is activated.
		if (pickup_mission){
			parking.SetActive(false);
		}
		// level_fin sets the time scale to 0, so it is reset to 1 here when a level starts.
		Time.timeScale = 1;
		saves.level_comp = false;
		saves.level_failed = false;
		if (Application.platform == RuntimePlatform.Android)
		{
			Analytics.gua.sendEventHit("Level " + saves.current_lvl,"Start",null,-1);
		}
		manager = GameObject.Find("Game_manager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		// Fuel drains at half a unit per second, so a full tank of 100 lasts 200 seconds.
		fuel -= Time.deltaTime/2;
		if (!saves.level_comp && !saves.level_failed) {
			UI_target = GameObject.Find ("fuelbar");
			yourSlider = UI_target.GetComponent<UISlider>();
			yourSlider.value = fuel / 100f;
			
			UI_target = GameObject.Find ("healthbar");
			yourSlider = UI_target.GetComponent<UISlider>();
			yourSlider.value = health / 100f;
		}
		if (fuel <= 0 || health <= 0){
			// The flag makes the fail path run only once, even though fuel or health stays at zero
			// on later frames.
			if (!saves.level_failed){
				saves.level_failed = true;
				Analytics.gua.sendEventHit("Level " + saves.current_lvl,"Lose",null,-1);
				manager.init_level_failed();
				level_fin();
				
			}
		} 
	}
	void OnTriggerStay(Collider other)
	{
		Debug.Log (other.name);
		if (other.name == "Parking") {
			if (!saves.level_comp){
				// The player must be nearly stopped, below 1 unit per second, while still inside
				// the trigger, which is checked again on each physics step.
				if (rigidbody.velocity.magnitude < 1f){
					if (Application.platform == RuntimePlatform.Android)
					{
						Analytics.gua.sendEventHit("Level " + saves.current_lvl,"Win",null,-1);
					}
					saves.level_comp = true;
					// Level 20 is treated as the last level.
					if (saves.current_lvl == 20)
					{
						manager.init_game_comp();
					} else {
						manager.init_level_comp();
					}
					level_fin();
				}
			}
		} else if (other.name == "coin"){
			saves.current_score = saves.current_score + 10;
			Destroy(other.gameObject);
		} else if (other.name == "bag"){
			saves.current_score = saves.current_score + 50;
			Destroy(other.gameObject);
		} else if (other.name == "gold"){
			saves.current_score = saves.current_score + 100;
			Destroy(other.gameObject);
		}
	}
	
	void OnCollisionEnter (Collision other){
		if (other.transform.tag == "Enemy"){
			// Damage scales with the player's own speed, so a hit at 10 units per second removes
			// 20 health.
			health = health-rigidbody.velocity.magnitude*2f;
		}
	}
	
	void level_fin (){
		saves.save_progress();
		AdmobAd.Instance().Init("ca-app-pub-0000000000000000/0000000000");
		AdmobAd.Instance().LoadInterstitialAd();
		parking_obj = GameObject.Find("Parking");
		if (parking_obj != null){
			parking_obj.SetActive(false);
		}
		ctr_obj = GameObject.Find("Wheely");
		ctr_obj.SetActive(false);
		ctr_obj = GameObject.Find("controls");
		ctr_obj.SetActive(false);
		Instantiate(Resources.Load("housead"));
		// A time scale of 0 makes deltaTime zero, which halts the fuel drain and physics.
		Time.timeScale = 0;
	}
}
