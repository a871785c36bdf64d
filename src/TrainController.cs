/*
 * Drives a player train in Unity. UI buttons call BrakePress, HeadLights, Horn, up and
 * SwitchCamera, and trigger and collision callbacks react to tagged track objects. A brake press
 * sets stopTrain. Entering a "stophere" trigger while stopped counts a stop and begins a 7-second
 * pause, after which stopTrain clears. Leaving "stophere" without stopping, or touching "stag" or
 * "car", loads the end scene. The third stop swaps the bus stop objects and loads the end scene
 * after 4 seconds.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class TrainController : MonoBehaviour{

	public static TrainController insta;
	public bool stopTrain;
	public bool stopitHere;
	public GameObject HeadLight;
	public GameObject ShowHand;
	public GameObject Crossing;
	public bool PressingBrake;
	public bool NowMove;
	public GameObject horn;
	public GameObject[] N_Bustop;
	public GameObject TrainCamera;
	float stopCounter = 0;
	public GameObject[] CameraPoints;
	/// <summary>
	/// Starting at 1 means that with three camera points SwitchCamera targets points 1, 2, 0, 1 and
	/// so on.
	/// </summary>
	int index=1;
	public bool hornTdeer;
	public bool hornT;
	bool hornbuzz;
	bool hornbuzzDeer;
	float trcounter=0;
	bool nowmoveTrain;
	float passPickTimer;
	/// <summary>
	/// Static, so Start resets it whenever the scene begins.
	/// </summary>
	static int stopsMade;


	void Start(){
		insta=this;
		HeadLight.SetActive (false);
		stopsMade = 0;
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "stag" || col.gameObject.tag == "car") {
			Application.LoadLevel ("endSCene");
		}
	}
	void OnTriggerEnter(Collider other){
		
		if (other.gameObject.tag == "trainstop") {

			ShowHand.SetActive (true);
			// Disabling the collider makes each stop marker fire only once.
			other.gameObject.GetComponent<Collider> ().enabled = false;
		}

		if (other.gameObject.tag == "stophere"&&stopTrain) {
			stopitHere = true;
			nowmoveTrain = true;
			stopsMade++;
			if (stopsMade == 1) {
				
			} else if (stopsMade == 2) {
				
			} else if (stopsMade == 3) {
				
				N_Bustop [1].SetActive (false);
				N_Bustop [0].SetActive (true);
				StartCoroutine (LVL_COMP ());

			}
			ShowHand.SetActive (false);
			StartCoroutine (HideHand ());
				
			other.gameObject.GetComponent<Collider> ().enabled = false;
		}
		if (other.gameObject.tag == "stag" || other.gameObject.tag == "car") {
			Application.LoadLevel ("endSCene");
		}
	}
	IEnumerator HideHand(){
		yield return new WaitForSeconds (4f);
		ShowHand.SetActive (false);
	}
	IEnumerator LVL_COMP(){

		yield return new WaitForSeconds (4f);
		Application.LoadLevel ("endSCene");
	}

	void OnTriggerStay(Collider other){
		// The horn must be playing while the train is inside the zone.
		if (other.gameObject.tag == "hornzonedeer" && horn.GetComponent<AudioSource> ().isPlaying) {
			hornTdeer = true;
		}
		if (other.gameObject.tag == "hornzone" && horn.GetComponent<AudioSource> ().isPlaying) {
			hornT = true;
		}
		
	}
	void OnTriggerExit(Collider other){

		if (other.gameObject.tag == "stophere" && !stopTrain) {
			
			Application.LoadLevel ("endSCene");

		}


	}

	public void BrakePress(){
		PressingBrake = true;
	}
	bool lightsOn;
	public void HeadLights(){

		if (!lightsOn) {
			HeadLight.SetActive (true);
		} else {
			HeadLight.SetActive (false);
		}
		lightsOn = !lightsOn;
	}

	void Update(){
		
		if (PressingBrake) {
			stopCounter = stopCounter + Time.deltaTime;
			// PressingBrake stays true until more than 0.1 s of frame time accumulates, so one
			// BrakePress call is enough to latch stopTrain.
			if (stopCounter > 0.1f) {
				stopTrain = true;
				PressingBrake = false;
				stopCounter = 0;

			}
			
		}

		if (hornT&&!hornbuzz) {
			Crossing.GetComponent<Animator> ().SetBool ("close", true);
			hornbuzz = true;
		}

		if (hornbuzz) {
			trcounter = trcounter + Time.deltaTime;
			// The crossing stays closed for 30 seconds, then reopens. Clearing hornT and hornbuzz
			// lets the horn close it again.
			if (trcounter > 30) {
				Crossing.GetComponent<Animator> ().SetBool ("close", false);
				Crossing.GetComponent<Animator> ().SetBool ("open", true);
				trcounter = 0;
				hornT = false;
				hornbuzz = false;
			}

		}

		if (nowmoveTrain) {

			passPickTimer = passPickTimer + Time.deltaTime;

			// After 7 seconds at a stop, the train is released.
			if (passPickTimer > 7) {
				stopTrain = false;
				stopitHere = false;
				passPickTimer = 0;
				nowmoveTrain = false;
			}
		}

	}

	public void SwitchCamera(){
		for (int a = 0; a < CameraPoints.Length; a++) {
			if (a == index) {
				TrainCamera.GetComponent<FollowCamera> ().ChangeTarget (CameraPoints [a]);
		
			}
		}
		
		index++;
		if (index == CameraPoints.Length) {
			index = 0;
		}
	}

	public void Horn(){
		horn.GetComponent<AudioSource> ().Play ();
	}
	public void up(){

		horn.GetComponent<AudioSource> ().Stop ();


	}

}
