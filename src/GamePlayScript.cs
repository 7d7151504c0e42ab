using UnityEngine;

public class GamePlayScript : MonoBehaviour
{

	public static bool GameStart;
	public GameObject GameOverPanel;

	void Start ()
	{
		GameStart = true;
	}

	// Adds the run's cash, as CashText shows it, to the garage's cash.
	public void ShowGameOver ()
	{
		GameOverPanel.SetActive (true);
		PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + (int)CheckPointsScript.cashPrice);
	}

}
