/*
 * Tracks the selected vehicle's checkpoints and crashes. Entering a "checkpointlight" trigger
 * hides it, plays a sound and for one second grows the static cashPrice at 10 per second, about 10
 * per checkpoint, shown in CashText. Hitting a "Hurdle" ends the run once, freezing the car and
 * calling ShowGameOver a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPointsScript : MonoBehaviour
{

	Text cashText;
	public static float cashPrice;
	bool checkpoint;
	GameObject Controls;
	AudioSource loseAudio;
	AudioSource checkpointAudio;
	bool gameEnd;

	void Start ()
	{
		gameEnd=false;
		loseAudio = GameObject.Find ("LoseAudioEffect").GetComponent<AudioSource> ();
		checkpointAudio = GameObject.Find ("checkPointSoundEffect").GetComponent<AudioSource> ();
		Controls = GameObject.Find ("Controls");
		checkpoint = false;
		cashPrice = 0;
		cashText = GameObject.Find ("CashText").GetComponent<Text> ();

	}

	void Update ()
	{

		if (checkpoint) {
			cashPrice =cashPrice+( Time.deltaTime * 10); 
			cashText.text = string.Empty + ((int)cashPrice);
		}
	}

	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "checkpointlight") {
			other.gameObject.SetActive (false);
			checkpoint = true;
			checkpointAudio.Play ();
			// A second checkpoint within that second does not extend the window, since the first
			// pending call still clears the flag.
			Invoke ("ResetTimeFun", 1.0f);
		}

	}

	void ResetTimeFun ()
	{
		checkpoint = false;
	}



	void OnCollisionEnter (Collision col)
	{


		// gameEnd makes later hurdle hits ignored, so the fail sequence runs only once.
		if (col.gameObject.tag == "Hurdle"&& !gameEnd) {
	


			VehicleManager.SelectedCar.transform.GetChild(3).gameObject.SetActive(true);
			VehicleManager.SelectedCar.GetComponent<Rigidbody>().isKinematic=true;
			loseAudio.Play ();



			Controls.SetActive (false);

			gameEnd=true;
			GamePlayScript.GameStart=false;
			Invoke ("GameFail", 1.0f);

			
		}
	}
	void GameFail(){
print("Failllll");
		FindObjectOfType<GamePlayScript>().ShowGameOver();
		
	}

}
