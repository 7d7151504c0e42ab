/*
 * Drives a vehicle-selection screen: one model from Cars is shown at a time, stepped through in a
 * fixed cycle, with three stat bars set for each model. Ownership and cash live in PlayerPrefs,
 * where "Car<n>Status" equal to 1 means unlocked and "Cash" holds the balance. Buying goes through
 * UnlockedClicked, which opens either the purchase or the no-cash dialog, then PurchaseDone or
 * NotWantToPurchase. SelectButtonClicked stores the shown index as "SelectedCar", and watching a
 * rewarded ad adds cash.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class BusSelectionScript : MonoBehaviour
{

	public Text cashText;
	public Text BusPriceText;
	public Animator unlockAnim;
    public GameObject GarageDialouge;

    public GameObject MainmenuButtons;
    

	/// <summary>
	/// Index of the model now on screen; ChangeCarFun advances it, and purchases and selection use
	/// it to pick the price and the PlayerPrefs key.
	/// </summary>
	int CarNo;
	int currentCar;
	public GameObject UnlockBTN;
	public GameObject SelectBTN;
	public GameObject Locked;
	public GameObject VideoButton;
	public GameObject Loading;
	public GameObject CarInfoDialouge;
	public GameObject PurchaseDialouge;
	public GameObject NoCashDialog;
   

    public GameObject[] Cars;
	public int[] busPrices;
	public Image[] vehicleSettings;

	public void UnlockBTN_CAR_InfoClicked(){
	
		UnlockedClicked ();
   		unlockAnim.Play("Unlock");
	
	}

	public void UnlockClicked1(){
		unlockAnim.Play("Unlock");
	}

	void Awake(){

		// Each time the scene loads, the saved choice is reset to the first model, which is also
		// the only one shown.
		PlayerPrefs.SetInt("SelectedCar", 0);
		Time.timeScale =1;
		HideCars ();
		Cars [0].SetActive (true);
	}

	void Start ()
	{
		CarNo = 0;
		currentCar = 0;
		cashText.text = string.Empty + PlayerPrefs.GetInt ("Cash");
	}


	void Update ()
	{

		// Checked every frame so the ad button is visible only while an ad can be shown.
		if (Advertisement.IsReady ()) {
			VideoButton.SetActive (true);

		} else {
			VideoButton.SetActive (false);	
		}


	}

	public void GoBack ()
	{
		Application.LoadLevel ("LevelSelection");
	}

	void HideCars ()
	{
		for (int i = 0; i < Cars.Length; i++) {
			Cars [i].SetActive (false);
		}
	}

	public void ChangeCarFun ()
	{

		// Shows the model after CarNo and its stats, then increments CarNo to match: from 2 it
		// shows Cars[3] and CarNo becomes 3; from 6 it wraps to Cars[0] with empty bars and CarNo
		// 0.
		if (CarNo == 0) {
			HideCars ();
			Cars [1].SetActive (true);
			vehicleSettings [0].fillAmount = 0.3f;
			vehicleSettings [1].fillAmount = 0.4f;
			vehicleSettings [2].fillAmount = 0.3f;

		} else if (CarNo == 1) {
			HideCars ();
			Cars [2].SetActive (true);
			vehicleSettings [0].fillAmount = 0.4f;
			vehicleSettings [1].fillAmount = 0.4f;
			vehicleSettings [2].fillAmount = 0.3f;
		} else if (CarNo == 2) {
			HideCars ();
		
			Cars [3].SetActive (true);
			vehicleSettings [0].fillAmount = 0.4f;
			vehicleSettings [1].fillAmount = 0.5f;
			vehicleSettings [2].fillAmount = 0.4f;
		
		} else if (CarNo == 3) {
			HideCars ();
			Cars [4].SetActive (true);
			vehicleSettings [0].fillAmount = 0.4f;
			vehicleSettings [1].fillAmount = 0.3f;
			vehicleSettings [2].fillAmount = 0.5f;
		} else if (CarNo == 4) {
			HideCars ();
			Cars [5].SetActive (true);
			vehicleSettings [0].fillAmount = 0.5f;
			vehicleSettings [1].fillAmount = 0.6f;
			vehicleSettings [2].fillAmount = 0.7f;
		} else if (CarNo == 5) {
			HideCars ();
			Cars [6].SetActive (true);
			vehicleSettings [0].fillAmount = 0.6f;
			vehicleSettings [1].fillAmount = 0.8f;
			vehicleSettings [2].fillAmount = 0.9f;
		} else if (CarNo == 6) {
			HideCars ();
			Cars [0].SetActive (true);
			vehicleSettings [0].fillAmount = 0;
			vehicleSettings [1].fillAmount = 0;
			vehicleSettings [2].fillAmount = 0;
		} 
		
		if (CarNo == 6) {
			CarNo = 0;
		} else {
			CarNo++;
		}


		VehicleStatus (CarNo);
	}

	void VehicleStatus (int currentVehicle)
	{
		CarNo=currentVehicle;
		// Model 0 is always selectable; others are read from "Car<n>Status", where 0 shows the
		// price and info dialog, 1 shows the select button, and any other value leaves the UI
		// unchanged.
		if(CarNo!=0){

			int CarState=PlayerPrefs.GetInt ("Car" + currentVehicle + "Status");
		

			if (CarState == 0) {

				BusPriceText.text = busPrices [CarNo] + "$";
				CarInfoDialouge.SetActive(true);
				SelectBTN.SetActive(false);

			}

			else if (CarState == 1) {
				CarInfoDialouge.SetActive(false);
				SelectBTN.SetActive(true);
				BusPriceText.text=string.Empty;

			}
		}else {
			CarInfoDialouge.SetActive(false);
			SelectBTN.SetActive(true);
		}




	}

	public void UnlockedClicked ()
	{
	
		int cash = PlayerPrefs.GetInt ("Cash");
		// Only opens a dialog here; cash is deducted in PurchaseDone. For example, 500 cash
		// against a 400 price opens the purchase dialog, while 300 opens the no-cash one.
		if (cash >= busPrices [CarNo]) {
			PurchaseDialouge.SetActive (true);
			CarInfoDialouge.SetActive(false);
		} else {
			NoCashDialog.SetActive (true);
		}
	}

	void HideLockedButtons ()
	{
	}

	void ShowLockedButtons ()
	{
		CarInfoDialouge.SetActive(true);
	}

	public void NoCash ()
	{
		NoCashDialog.SetActive (false);
		ShowLockedButtons ();
	}

	public void NotWantToPurchase ()
	{
		PurchaseDialouge.SetActive (false);
		ShowLockedButtons ();
	}

	public void PurchaseDone ()
	{
		PurchaseDialouge.SetActive (false);
		// Marks the shown model owned and deducts its price from the saved balance, keeping the
		// displayed cash in step.
		PlayerPrefs.SetInt ("Car" + CarNo + "Status", 1);
		int cash = PlayerPrefs.GetInt ("Cash");
		cash -= busPrices [CarNo];
		PlayerPrefs.SetInt ("Cash", cash);
		cashText.text = cash + string.Empty;

		SelectBTN.SetActive(true);
		CarInfoDialouge.SetActive(false);
	}

	public void SelectButtonClicked ()
	{
		// Stores the shown index under "SelectedCar", then closes the garage and brings back the
		// main menu buttons.
		PlayerPrefs.SetInt ("SelectedCar", CarNo);
        GarageDialouge.SetActive(false);
        MainmenuButtons.SetActive(true);

	}

	public void VideoButtonClicked ()
	{
		Advertisement.Show (new ShowOptions { resultCallback = result => {
			int cash = PlayerPrefs.GetInt ("Cash");
			// Each finished video adds 20 cash.
			cash += result == ShowResult.Finished ? 20 : 0;
			PlayerPrefs.SetInt ("Cash", cash);
			cashText.text = string.Empty + cash;
		} });

	}


}
