/*
 * Drives the scenes through Game.Run and checks the printed screen, component state and
 * PlayerPrefs after each step. Race and Garage clear objects through Host.Load but never
 * PlayerPrefs or static fields, so each test sets the keys it relies on before building its scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One class, as the engine's state is shared.
public class GameTests
{

	[Fact]
	public void CheckpointPaysAboutTenOnce ()
	{
		Game.Race ();
		Assert.EndsWith ("Bus0 CheckpointLight CheckpointLight Hurdle", Game.Run ("checkpoint"));
		Assert.True (GameObject.Find ("checkPointSoundEffect").GetComponent<AudioSource> ().isPlaying);
		// 2.5 s is 25 frames; the trailing space keeps CashText=100 from passing.
		Assert.Contains ("CashText=10 ", Game.Run ("wait 2.5"));
	}

	[Fact]
	public void HurdleEndsTheRunAndPaysOnce ()
	{
		PlayerPrefs.SetInt ("Cash", 100);
		Game.Race ();
		Game.Run ("checkpoint");
		Game.Run ("wait 1.5");
		// Bus0 followed straight by Explosion means its three Parts stay hidden.
		Assert.Contains ("checkPointSoundEffect CashText=10 GamePlay Vehicles Bus0 Explosion", Game.Run ("hurdle"));
		Assert.True (VehicleManager.SelectedCar.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (GameObject.Find ("LoseAudioEffect").GetComponent<AudioSource> ().isPlaying);
		Assert.False (GamePlayScript.GameStart);
		Game.Run ("hurdle");
		Assert.Contains ("GameOverPanel", Game.Run ("wait 1"));
		// The saved 100 plus the run's 10, paid once; paying for the repeated hurdle too would
		// give 120.
		Assert.Equal (110, PlayerPrefs.GetInt ("Cash"));
	}

	[Fact]
	public void GarageOpensOnCarZeroWithTheSavedCash ()
	{
		PlayerPrefs.SetInt ("SelectedCar", 4);
		PlayerPrefs.SetInt ("Cash", 250);
		Game.Garage ();
		// The saved 4 is back to 0 as soon as the garage opens.
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedCar"));
		Assert.Contains ("CashText=250 UnlockAnimation SelectBTN VideoButton Bus0 Bar0", Game.Screen ());
	}

	[Fact]
	public void BrowsingShowsEachCarItsBarsAndWhetherItIsOwned ()
	{
		PlayerPrefs.SetInt ("Car1Status", 0);
		PlayerPrefs.SetInt ("Car2Status", 1);
		Game.Garage ();
		// Bus1, not owned, shows its price in place of SelectBTN; Bus2, owned, shows SelectBTN.
		Assert.EndsWith ("UnlockAnimation VideoButton CarInfoDialouge BusPriceText=50$ Bus1 Bar0=0.3 Bar1=0.4 Bar2=0.3", Game.Run ("ChangeCarFun"));
		Assert.EndsWith ("UnlockAnimation SelectBTN VideoButton Bus2 Bar0=0.4 Bar1=0.4 Bar2=0.3", Game.Run ("ChangeCarFun"));
		// Two calls plus these five make seven, which wraps past Bus6 back to Bus0.
		for (int i = 2; i < 7; i++) {
			Game.Run ("ChangeCarFun");
		}
		Assert.EndsWith ("SelectBTN VideoButton Bus0 Bar0=0 Bar1=0 Bar2=0", Game.Screen ());
	}

	[Fact]
	public void BuyingNeedsCashEqualToThePrice ()
	{
		PlayerPrefs.SetInt ("Car1Status", 0);
		PlayerPrefs.SetInt ("Cash", 49);
		Game.Garage ();
		Game.Run ("ChangeCarFun");
		// 49 is one short of Bus1's price of 50.
		Assert.Contains ("50$ NoCashDialog", Game.Run ("UnlockBTN_CAR_InfoClicked"));
		Assert.Equal ("Unlock", Object.FindObjectOfType<Animator> ().state);
		Assert.Contains ("50$ Bus1", Game.Run ("NoCash"));
		PlayerPrefs.SetInt ("Cash", 50);
		// Exactly 50 is enough.
		Assert.Contains ("VideoButton PurchaseDialouge Bus1", Game.Run ("UnlockedClicked"));
		Assert.Contains ("50$ Bus1", Game.Run ("NotWantToPurchase"));
		Game.Run ("UnlockBTN_CAR_InfoClicked");
		Assert.Contains ("CashText=0 UnlockAnimation SelectBTN VideoButton Bus1", Game.Run ("PurchaseDone"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Car1Status"));
	}

	[Fact]
	public void SelectedCarDrivesTheNextRace ()
	{
		PlayerPrefs.SetInt ("Car2Status", 1);
		Game.Garage ();
		Game.Run ("ChangeCarFun");
		Game.Run ("ChangeCarFun");
		Assert.Contains ("UnlockAnimation MainmenuButtons Bus2 Bar0", Game.Run ("SelectButtonClicked"));
		Game.Race ();
		// SelectedCar survives Host.Load in PlayerPrefs, so the race shows Bus2.
		Assert.Contains ("Vehicles Bus2 Checkpoint", Game.Screen ());
	}

	[Fact]
	public void VideoShowsWhileAnAdIsReadyAndPaysTwenty ()
	{
		PlayerPrefs.SetInt ("Cash", 5);
		Game.Garage ();
		Advertisement.ready = false;
		Assert.Contains ("CashText=5 ", Game.Run ("VideoButtonClicked"));
		Assert.DoesNotContain ("VideoButton", Game.Run ("wait 0.1"));
		Advertisement.ready = true;
		// The next click needs VideoButton on screen again, so a frame with the ad ready comes
		// first.
		Game.Run ("wait 0.1");
		// 5 plus 20 from the finished ad.
		Assert.Contains ("CashText=25 ", Game.Run ("VideoButtonClicked"));
		Assert.Equal (25, PlayerPrefs.GetInt ("Cash"));
	}

	[Fact]
	public void GoBackAsksForLevelSelection ()
	{
		Game.Garage ();
		Assert.EndsWith ("level: LevelSelection", Game.Run ("GoBack"));
	}

}
