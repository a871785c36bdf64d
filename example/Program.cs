// The start: does the engine's part, one command a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program{

	public static void Main(){
		Run (Console.In, Console.Out);
	}

	/// <summary>
	/// Builds the train scene by hand, then reads one command a line and writes one state line
	/// after each, unknown or empty commands included.
	/// </summary>
	public static void Run(TextReader input, TextWriter output){
		// Must come before any component is made, because the stub's LoadLevel empties the list of
		// behaviours that Frame updates.
		Application.LoadLevel ("train");
		var train = new GameObject ().AddComponent<TrainController> ();
		train.HeadLight = new GameObject ();
		train.ShowHand = new GameObject ();
		train.ShowHand.SetActive (false);
		train.Crossing = new GameObject ();
		var crossing = train.Crossing.AddComponent<Animator> ();
		train.horn = new GameObject ();
		var horn = train.horn.AddComponent<AudioSource> ();
		train.N_Bustop = new [] { new GameObject (), new GameObject () };
		train.N_Bustop [0].SetActive (false);
		train.CameraPoints = new [] { new GameObject (), new GameObject (), new GameObject () };
		// The one-number vector constructor sets all three axes, so these points sit at <1, 1, 1>
		// and <2, 2, 2>.
		train.CameraPoints [1].transform.position = new (1);
		train.CameraPoints [2].transform.position = new (2);
		train.TrainCamera = new GameObject ();
		train.TrainCamera.AddComponent<FollowCamera> ().ChangeTarget (train.CameraPoints [0]);
		// Sent only once every field above is set, so the train's Start sees them all.
		train.gameObject.SendMessage ("Start");

		// The zone the train is in; a second enter replaces it without an exit message.
		Collider zone = null;
		void Trigger(string message){
			if (zone != null && zone.enabled)
				train.gameObject.SendMessage (message, zone);
		}
		string line;
		// Stops at end of input or once anything loads another level.
		while (Application.loadedLevelName == "train" && (line = input.ReadLine ()) != null) {
			var words = line.Split (' ');
			switch (words [0]) {
			case "BrakePress": case "Horn": case "up": case "HeadLights": case "SwitchCamera":
				train.gameObject.SendMessage (words [0]);
				break;
			case "enter":
				zone = new GameObject { tag = words [1] }.AddComponent<Collider> ();
				Trigger ("OnTriggerEnter");
				break;
			case "exit":
				Trigger ("OnTriggerExit");
				zone = null;
				break;
			case "hit":
				train.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = new GameObject { tag = words [1] } });
				break;
			case "wait":
				// Seconds become 0.1 s frames, rounded: wait 0.2 runs 2, wait 0 runs none. Each
				// frame sends OnTriggerStay first.
				for (var frames = Math.Round (double.Parse (words [1], CultureInfo.InvariantCulture) * 10); frames > 0; frames--) {
					Trigger ("OnTriggerStay");
					MonoBehaviour.Frame (0.1f);
				}
				break;
			}
			output.WriteLine ($"stopTrain={train.stopTrain} stopitHere={train.stopitHere} hand={train.ShowHand.activeSelf} headlight={train.HeadLight.activeSelf} horn={horn.isPlaying} hornT={train.hornT} hornTdeer={train.hornTdeer} close={crossing.GetBool ("close")} open={crossing.GetBool ("open")} camera={train.TrainCamera.transform.position} busstops={train.N_Bustop [0].activeSelf},{train.N_Bustop [1].activeSelf} level={Application.loadedLevelName}");
		}
	}
}
