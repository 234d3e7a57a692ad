/*
 * Runs one enemy's fight with the player. While the RAIN AI's working memory flags "isattack" and
 * its rig is on, the player loses health each frame. While the player is inside this trigger and
 * attacking, the enemy's bar drains. Once it empties, the score rises, the AI stops, a meat image
 * shows and a death animation plays.
 */
using UnityEngine;
using UnityEngine.UI;
using RAIN.Core;

public class gorri : MonoBehaviour {
	public PlayerHealth playerr;
	public GAMEStates states;
	public Animation anim;
	public bool IsDead;
	int howManyDamages;
	bool activateScreamAndFollow;
	bool isWounded, wasWounded;
	Transform player;
	public bool isact;
	public static bool isattacking;
	public GameObject Healthimg;
	public GameObject MeatImg;
	public GameObject meatless;
	public bool iscow;
	AIRig agent;
	public int a;


	// Use this for initialization
	void Start () {
		iscow = false;
		a = 0;
		agent = GetComponentInChildren<AIRig> ();
		isattacking = false;
	}


	// Update is called once per frame
	void Update () {

		if (agent.AI.WorkingMemory.GetItem<bool> ("isattack")) {
			if (this.gameObject.transform.FindChild ("AI").gameObject.GetComponent<AIRig> ().enabled == true) {
				playerr.healthdec ();
			}
		}
		if (iscow && playerr.isAttack) {
			print ("ooooahn");
			// At 0.009 per frame, a full bar empties after 112 frames, since 1 / 0.009 ≈ 111.1.
			Healthimg.GetComponent<Image> ().fillAmount -= 0.009f;
		}
		// a works as a one-time latch that is set to 1 below, so the score and death steps run
		// only on the first frame the bar is empty.
		if (Healthimg.GetComponent<Image> ().fillAmount == 0 && a == 0) {
			states.ScoreInc ();
			this.gameObject.transform.FindChild ("AI").gameObject.GetComponent<AIRig> ().enabled = false;
			MeatImg.SetActive(true);
			anim.Play ("Death Back");
			a = 1;
		}
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
			iscow = true;
			print ("okkkkkkk");
			if (playerr.isAttack) {
			}
		}
	}
	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "Player") {
			print ("notok");
			iscow = false;
			MeatImg.SetActive (false);
		}
	}
	public void DieEnemy(){
		if (IsDead == false) {
			IsDead = true;
			Destroy(this.gameObject);
		}
	}
	public void solderActive(){
		isact = true;
	}
}
