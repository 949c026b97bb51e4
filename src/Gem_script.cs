/*
 * Hides this collectible at scene start if its Save_score flag is already 1; on any collision it
 * sets that flag to 1 and hides itself. gem_type 1 to 4 picks which flag, gem1 to gem4.
 */
using UnityEngine;

public class Gem_script : MonoBehaviour {
	public int gem_type;
	public Save_score saves;
	void Start () {

		if (gem_type==1 && saves.gem1==1)
		{
			gameObject.SetActive(false);
		}
		if (gem_type==2 && saves.gem2==1)
		{
			gameObject.SetActive(false);
		}
		if (gem_type==3 && saves.gem3==1)
		{
			gameObject.SetActive(false);
		}
		if (gem_type==4 && saves.gem4==1)
		{
			gameObject.SetActive(false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision other)
	{
		Debug.Log(other.transform.name);
		// Only one branch can match. A gem_type outside 1 to 4 matches none, so the object stays
		// active after a collision.
		if (gem_type==1)
		{
			saves.gem1=1;
			gameObject.SetActive(false);
		}
		if (gem_type==2)
		{
			saves.gem2=1;
			gameObject.SetActive(false);
		}
		if (gem_type==3)
		{
			saves.gem3=1;
			gameObject.SetActive(false);
		}
		if (gem_type==4)
		{
			saves.gem4=1;
			gameObject.SetActive(false);
		}
		
	}
}
