/*
 * Shows only the car chosen in the saved data when the scene starts, by hiding all nine car
 * objects and then enabling the one whose number matches the stored selection.
 */
using UnityEngine;

public class select_ca : MonoBehaviour
{

	public Save_score saves;
	public GameObject  car1,car2, car3, car4, car5, car6, car7, car8, car9;
	void Start () {
		car1.SetActive (false);
		car2.SetActive (false);
		car3.SetActive (false);
		car4.SetActive (false);
		car5.SetActive (false);
		car6.SetActive (false);
		car7.SetActive (false);
		car8.SetActive (false);
		car9.SetActive (false);
		// Values 1 to 9 map to car1 through car9; any other value, such as 0, leaves every car
		// hidden.
		if (saves.selected_car == 1) {
			car1.SetActive (true);}
		if (saves.selected_car == 2) {
			car2.SetActive (true);}
		if (saves.selected_car == 3) {
			car3.SetActive (true);}
		if (saves.selected_car == 4) {
			car4.SetActive (true);}
		if (saves.selected_car == 5) {
			car5.SetActive (true);}
		if (saves.selected_car == 6) {
			car6.SetActive (true);}
		if (saves.selected_car == 7) {
			car7.SetActive (true);}
		if (saves.selected_car == 8) {
			car8.SetActive (true);}
		if (saves.selected_car == 9) {
			car9.SetActive (true);}

			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
