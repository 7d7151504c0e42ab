// The start: Unity's part. It builds the objects of the scenes and passes typed commands on to the scripts.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a scene's objects through Host, wakes their scripts, and turns each text command into a
/// press, trigger, collision or frames of time.
/// </summary>
public static class Game
{

	// The object that must be on screen, then the commands that need it.
	static string[] needs = {
		"SelectBTN SelectButtonClicked", "VideoButton VideoButtonClicked",
		"CarInfoDialouge UnlockedClicked UnlockBTN_CAR_InfoClicked UnlockClicked1",
		"PurchaseDialouge PurchaseDone NotWantToPurchase", "NoCashDialog NoCash",
		"GarageDialouge ChangeCarFun GoBack", "CheckpointLight checkpoint", "Hurdle hurdle"
	};

	static void Main ()
	{
		Garage ();
		System.Console.WriteLine (Screen ());
		string line;
		while ((line = System.Console.ReadLine ()) != null) {
			System.Console.WriteLine (Run (line));
		}
	}

	/// <summary>
	/// The constructor already registers the object with Host; an inactive parent also hides its
	/// children, and a null parent leaves it at the root.
	/// </summary>
	static GameObject Make (string name, bool active = true, GameObject parent = null)
	{
		var made = new GameObject (name);
		made.SetActive (active);
		made.transform.parent = parent?.transform;
		return made;
	}

	/// <summary>
	/// Load clears the previous scene first; Begin comes last so Awake and Start reach the active
	/// objects with every field already set.
	/// </summary>
	public static void Garage ()
	{
		Host.Load ();
		var garage = Make ("Garage").AddComponent<BusSelectionScript> ();
		var dialog = garage.GarageDialouge = Make ("GarageDialouge");
		garage.cashText = Make ("CashText").AddComponent<Text> ();
		garage.unlockAnim = Make ("UnlockAnimation").AddComponent<Animator> ();
		garage.MainmenuButtons = Make ("MainmenuButtons", false);
		// SelectBTN, VideoButton and the three dialogs are children of GarageDialouge, so hiding
		// it hides them all.
		garage.SelectBTN = Make ("SelectBTN", true, dialog);
		garage.VideoButton = Make ("VideoButton", true, dialog);
		garage.CarInfoDialouge = Make ("CarInfoDialouge", false, dialog);
		garage.BusPriceText = Make ("BusPriceText", true, garage.CarInfoDialouge).AddComponent<Text> ();
		garage.PurchaseDialouge = Make ("PurchaseDialouge", false, dialog);
		garage.NoCashDialog = Make ("NoCashDialog", false, dialog);
		// Bus0 to Bus6 match the seven prices below by index, so Bus1 costs 50.
		garage.Cars = Enumerable.Range (0, 7).Select (i => Make ("Bus" + i)).ToArray ();
		garage.busPrices = new [] { 0, 50, 100, 150, 200, 250, 300 };
		garage.vehicleSettings = Enumerable.Range (0, 3).Select (i => Make ("Bar" + i).AddComponent<Image> ()).ToArray ();
		Host.Begin ();
	}

	public static void Race ()
	{
		Host.Load ();
		Make ("LoseAudioEffect").AddComponent<AudioSource> ();
		Make ("checkPointSoundEffect").AddComponent<AudioSource> ();
		Make ("Controls");
		Make ("CashText").AddComponent<Text> ();
		Make ("GamePlay").AddComponent<GamePlayScript> ().GameOverPanel = Make ("GameOverPanel", false);
		// Cars start hidden so only the one VehicleManager's Awake picks shows; each holds three
		// hidden Parts and a hidden Explosion.
		Make ("Vehicles").AddComponent<VehicleManager> ().Cars = Enumerable.Range (0, 7).Select (i => {
			var car = Make ("Bus" + i, false);
			car.AddComponent<Rigidbody> ();
			car.AddComponent<CheckPointsScript> ();
			for (int child = 0; child < 4; child++) {
				Make (child < 3 ? "Part" : "Explosion", false, car);
			}
			return car;
		}).ToArray ();
		for (int i = 0; i < 3; i++) {
			var light = Make ("CheckpointLight");
			light.tag = "checkpointlight";
			light.AddComponent<Collider> ();
		}
		Make ("Hurdle").tag = "Hurdle";
		Host.Begin ();
	}

	public static string Run (string command)
	{
		// The first word of each needs entry is the object, so Skip(1) compares commands only:
		// NoCash finds NoCashDialog, while Hurdle matches nothing.
		var need = needs.FirstOrDefault (n => n.Split (' ').Skip (1).Contains (command))?.Split (' ') [0];
		var shown = GameObject.Find (need);
		if (command == "garage") {
			Garage ();
		} else if (command == "race") {
			Race ();
		} else if (command.StartsWith ("wait ") && double.TryParse (command.Substring (5), CultureInfo.InvariantCulture, out var seconds)) {
			// Frames are 0.1 s; Math.Round sends halves to even, so wait 2.5 gives 25 frames but
			// wait 0.25 gives 2.
			for (int frame = 0; frame < System.Math.Round (seconds * 10); frame++) {
				Host.Frame (0.1f);
			}
		} else if (need == null) {
			// garage, race and wait have no needs entry, so they are checked first; a wait with an
			// unparsable number lands here.
			return "Unknown command: " + command;
		} else if (shown == null) {
			return need + " is not on screen";
		} else if (command == "checkpoint") {
			// The first active light's collider goes to OnTriggerEnter on the car the last Race
			// selected.
			VehicleManager.SelectedCar.SendMessage ("OnTriggerEnter", shown.GetComponent<Collider> ());
		} else if (command == "hurdle") {
			VehicleManager.SelectedCar.SendMessage ("OnCollisionEnter", new Collision { gameObject = shown });
		} else {
			GameObject.Find ("Garage").SendMessage (command);
		}
		return Screen ();
	}

	// What the screen shows.
	public static string Screen ()
	{
		// Objects come in creation order, with Text content and Image fill appended where present,
		// as in BusPriceText=50$ or Bar0=0.3.
		var active = Host.objects.Where (g => g.activeInHierarchy).Select (g => g.name
			+ (g.GetComponent<Text> () is Text text ? "=" + text.text : string.Empty)
			+ (g.GetComponent<Image> () is Image image ? "=" + image.fillAmount : string.Empty));
		return string.Join (" ", active) + (Application.levelAsked == null ? string.Empty : " | level: " + Application.levelAsked);
	}

}
