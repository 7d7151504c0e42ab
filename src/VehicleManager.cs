/*
 * On Awake, shows the car at the index PlayerPrefs keeps as SelectedCar.
 */
using UnityEngine;

public class VehicleManager : MonoBehaviour
{

	public static GameObject SelectedCar;
	public GameObject[] Cars;

	void Awake ()
	{
		SelectedCar = Cars [PlayerPrefs.GetInt ("SelectedCar")];
		SelectedCar.SetActive (true);
	}

}
