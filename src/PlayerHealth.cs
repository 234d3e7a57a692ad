/*
 * Runs the player animal's survival loop and its quest flow. Health, hunger and water are stored
 * as UI Image fill amounts from 0 to 1. Update drains hunger on a frame counter, fills the meat
 * and water progress bars while the static press flags set by the button handlers are true, and
 * fails the level through states when any meter reaches 0. OnTriggerStay eats a carcass or takes a
 * drink once its bar reaches 1; this feeds healthinc and WaterInc and raises per-tag kill counters
 * that Update checks against thresholds. Quest progress lives in the PlayerPrefs key TasksUnlock,
 * which triggers write and Update reads every frame to show that stage's panels and teleport once
 * to its start point.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using RAIN.Core;

/// <summary>
/// Every collider tagged Enemies or EnemyL1 to EnemyL10 that touches this player must have a child
/// named AI with an AIRig, because OnTriggerStay reads that child on every contact.
/// </summary>
public class PlayerHealth : MonoBehaviour {
	/// <summary>
	/// LionAnim plays the getHit, idle and clawsAttackCombo clips; the other three animations play
	/// when a meter is refilled.
	/// </summary>
	public Animation LionAnim;
	public Animation healthanim;
	public Animation wateranim;
	public Animation hungeranim;
	/// <summary>
	/// Holds the ETCJoystick whose axisY.speed Update sets to 5, 15 or 30 depending on attack and
	/// run state.
	/// </summary>
	public GameObject controler12;
	/// <summary>
	/// runimg is the stamina bar that running drains and resting refills; thrustimg is only drained
	/// here, while running.
	/// </summary>
	public GameObject runimg;
	public GameObject thrustimg;
	public GameObject MAp;
	/// <summary>
	/// Update enables the BoxCollider on Lion and Lion2 once enough EnemyL3 or EnemyL4 prey have
	/// been counted.
	/// </summary>
	public GameObject Lion;
	public GameObject Lion2;
	public GameObject Lion3;
	public GameObject Lion4;
	public GameObject Lion5;
	public GameObject Lion6;
	public GameObject Lion7;
	public GameObject Lion8;
	/// <summary>
	/// direc's Animation is enabled only for environment 2.
	/// </summary>
	public GameObject direc;
	public GameObject sound1;
	public GameObject sound2;
	public GameObject rain;
	/// <summary>
	/// Warning icons, shown by Update whenever the matching meter is at or below 0.6.
	/// </summary>
	public GameObject watwerhel;
	public GameObject hungerhel;
	public GameObject healthhel;
	public GameObject tutorial;
	public GameObject btn;
	public AnimationControler ss;
	//counting how many kills for L3;
	public int L3CounterKill;
	/// <summary>
	/// Like L3CounterKill, each counter gains one when a carcass times out after 700 steps and one
	/// when it is eaten, and is reset only in Start.
	/// </summary>
	public int L4CounterKill;
	public int L5CounterKill;
	public int L6CounterKill;
	public int L7CounterKill;
	public int L8CounterKill;
	/// <summary>
	/// Records which prey type was eaten last: 1 for Enemies or EnemyL1, 2 to 10 for EnemyL2 to
	/// EnemyL10.
	/// </summary>
	public int inprefs;
	public int OneTime;
	public int aaa;
	/// <summary>
	/// Per-tag contact step counters: inc for Enemies, inc2 for EnemyL1, and so on up to inc11 for
	/// EnemyL10.
	/// </summary>
	public int inc;
	public int inc2;
	public int inc3;
	public int inc4;
	public int inc5;
	public int inc6;
	public int inc7;
	public int inc8;
	public int inc9;
	public int inc10;
	public int inc11;
	/// <summary>
	/// Frame counter for hunger decay; it wraps at 500.
	/// </summary>
	public int hungerinc;	
	
	/// <summary>
	/// 1 means the teleport for that quest stage is still pending, and 2 means it has already been
	/// done in this session.
	/// </summary>
	public int ChangePos1time;
	public int ChangePos2time;
	public int ChangePos3time;
	public int ChangePos4time;
	public int ChangePos5time;
	public int ChangePos6time;
	public int ChangePos7time;
	public int ChangePos8time;
	public int ChangePos9time;
	public int ChangePos10time;
	/// <summary>
	/// One task panel per quest stage; Update shows the panel for the current stage.
	/// </summary>
	public GameObject tasks1;
	public GameObject tasks2;
	public GameObject tasks3;
	public GameObject tasks4;
	public GameObject tasks5;
	public GameObject tasks6;
	public GameObject tasks7;
	public GameObject tasks8;
	public GameObject tasks9;
	public GameObject tasks10;

	/// <summary>
	/// Start points the player is moved to when each quest stage first becomes active.
	/// </summary>
	public GameObject PosL1;
	public GameObject PosL2;
	public GameObject PosL3;
	public GameObject PosL4;
	public GameObject PosL5;
	public GameObject PosL6;
	public GameObject PosL7;
	public GameObject PosL8;
	public GameObject PosL9;
	public GameObject PosL10;
	/// <summary>
	/// Per-stage objects and pause-menu task entries, toggled together with tasks1 to tasks10;
	/// stage 4's pause entry is takpauseobj4.
	/// </summary>
	public GameObject tasks1obj;
	public GameObject tasks2obj;
	public GameObject tasks3obj;
	public GameObject tasks4obj;
	public GameObject tasks5obj;
	public GameObject tasks6obj;
	public GameObject tasks7obj;
	public GameObject tasks8obj;
	public GameObject tasks9obj;
	public GameObject tasks10obj;

	public GameObject taskpauseobj1;
	public GameObject taskpauseobj2;
	public GameObject taskpauseobj3;
	public GameObject takpauseobj4;
	public GameObject taskpauseobj5;
	public GameObject taskpauseobj6;
	public GameObject taskpauseobj7;
	public GameObject taskpauseobj8;
	public GameObject taskpauseobj9;
	public GameObject taskpauseobj10;

	/// <summary>
	/// Holds the stored Env value read in Start.
	/// </summary>
	public int a;


	void Start ()
	{
		L3CounterKill = 0;
		L4CounterKill = 0;
		L5CounterKill = 0;
		L6CounterKill = 0;
		L7CounterKill = 0;
		L8CounterKill = 0;
		// PlayerPrefs.GetInt returns 0 for a missing key, so neither branch runs and sound, rain
		// and direc keep their scene state.
		a = PlayerPrefs.GetInt("Env");

		if (a == 1)
		{
			sound1.SetActive(true);
			direc.GetComponent<Animation>().enabled = false;
			rain.SetActive(false);
		}

		if (a == 2)
		{
			sound2.SetActive(true);
			direc.GetComponent<Animation>().enabled = true;
			rain.SetActive(true);
		}
		
		// Re-arms every one-time teleport, so each stage moves the player at most once per scene
		// load.
		ChangePos1time = 1;
		ChangePos2time = 1;
		ChangePos3time = 1;
		ChangePos4time = 1;
		ChangePos5time = 1;
		ChangePos6time = 1;
		ChangePos7time = 1;
		ChangePos8time = 1;
		ChangePos9time = 1;
		ChangePos10time = 1;

		// These flags are static and would otherwise carry their values over from a previous
		// scene.
		ispressdd = false; 
		waterpresd = false;
		isrun = false; 
		isAttack = false;
		OneTime = 1;
		
	}
	//get meat
	public void MeatPress()
	{
		// Only starts the fill: Update adds 0.01 to the meat bar each frame while ispressdd is
		// true, so about 100 held frames reach 1, and OnTriggerStay does the eating when it sees 1
		// while touching a carcass.
		LionAnim.Play("getHit");
		ispressdd = true; 
		print("prssd");
	}
	//get water
	public void waterpress()
	{
		LionAnim.Play("getHit");
		// Starts the water bar filling at 0.01 per frame in Update; the drink happens in
		// OnTriggerStay when the bar is full inside a water trigger.
		waterpresd = true;
		print("prssd");
	}
	public void waterup()
	{
		// Stops the fill but keeps the level already reached; leaving the water trigger resets it.
		waterpresd = false; 
		print("prssd");
	}
	public void MeatUp()
	{
		// Stops the meat fill and returns to idle; the meat bar keeps its level until a meal
		// completes or a Player-tagged collider is exited.
		LionAnim.Play("idle");
		ispressdd = false; 		
		print("notpresd");
	}
	//RunSpeed
	public void run()
	{
		// Update reads isrun every frame to drain stamina and raise joystick speed.
		isrun = true;
		print("kkk");
	}
	public void runOut()
	{
		isrun = false ;
	}
	void OnEnable ()
	{
	}
	
	IEnumerator waitfortask()
	{
		// Quest stage 2 and the finish report come 2 seconds after the map pickup; the pickup is
		// already hidden, so the trigger cannot start this again.
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("TasksUnlock" , 2);
		states.isfinish();
	}
	
	void OnTriggerEnter (Collider col)
	{
		// Pickups here are matched by object name, while water and prey are matched by tag.
		if (col.gameObject.name == "Map")
		{
			MAp.SetActive(true);
			mapimg.SetActive(true);
			// Hiding the pickup stops a second entry from firing the same quest change.
			col.gameObject.SetActive(false);
			StartCoroutine(waitfortask());
		}
		
		if (col.gameObject.name == "LionClane")
		{
			// Sets the stage directly, whatever the current stage is.
			PlayerPrefs.SetInt("TasksUnlock" , 3);
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			states.isfinish();	
		}

		if (col.gameObject.name == "LionClane4")
		{

			PlayerPrefs.SetInt("TasksUnlock" , 4);
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			states.isfinish();
		}
		if (col.gameObject.tag == "water")
		{
			// Shows the drink prompt; the bar only fills while waterpress is held.
			waterimg.SetActive(true);
		}
		if (col.gameObject.tag == "EnemyL1")
		{
		}
		if (col.gameObject.tag == "EnemyL2")
		{
		}
		if(col.gameObject.tag == "EnemyL3")
		{
		}
		if (col.gameObject.tag == "EnemyL4")
		{
			// Only EnemyL4 shows the meat prompt on entry; other prey do not.
			MeatImg.SetActive(true);
		}
		if (col.gameObject.tag == "EnemyL5")
		{
		}
		if (col.gameObject.tag == "EnemyL6")
		{
		}
		if (col.gameObject.tag == "EnemyL7")
		{
		}
		if (col.gameObject.tag == "EnemyL8")
		{
		}
		if (col.gameObject.tag == "EnemyL9")
		{
		}
		if (col.gameObject.tag == "EnemyL10")
		{
		}
	} 
	void OnTriggerExit (Collider col)
	{
		// Leaving any prey hides the blood overlay that OnTriggerStay turns on near live animals.
		if (col.gameObject.tag == "EnemyL1")
		{
			bloodimg.SetActive(false);
		}
		if (col.gameObject.tag == "Enemies")
		{
			bloodimg.SetActive(false);
		}
		if (col.gameObject.tag == "EnemyL2")
		{
			bloodimg.SetActive(false);
		}
		if (col.gameObject.tag == "EnemyL3")
		{
			bloodimg.SetActive(false);
		}
		if (col.gameObject.tag == "EnemyL4")
		{
			bloodimg.SetActive(false);
		}
		if (col.gameObject.tag == "EnemyL5")
		{
			bloodimg.SetActive(false);
		}
		if (col.gameObject.tag == "EnemyL6")
		{
			bloodimg.SetActive(false);
		}
		if (col.gameObject.tag == "EnemyL7")
		{
			bloodimg.SetActive(false);
		}
		
		if (col.gameObject.tag == "EnemyL8")
		{
			bloodimg.SetActive(false);
		}
		
		if (col.gameObject.tag == "EnemyL9")
		{
			bloodimg.SetActive(false);
		}
		if (col.gameObject.tag == "EnemyL10")
		{
			bloodimg.SetActive(false);
		}
		if(col.gameObject.tag == "water")
		{
			waterimg.SetActive(false);
			// Leaving the water discards a partly filled drink.
			waterslide.GetComponent<Image>().fillAmount = 0; 
		}
		if (col.gameObject.tag == "Player")
		{
			// Leaving a Player-tagged collider clears the meat prompt and any partial eating
			// progress.
			print("notok");
			MeatImg.SetActive(false);
			meatless.GetComponent<Image>().fillAmount = 0; 
		}
	}
	/// <summary>
	/// Called every physics step for each overlapping collider, so the counters and fills below
	/// advance per step, not per frame.
	/// </summary>
	void OnTriggerStay (Collider col )
	{
		// The exact comparison works because Image clamps fillAmount to 0–1, so the 0.01 steps
		// land on exactly 1 instead of overshooting.
		if (col.gameObject.tag == "water" && waterslide.GetComponent<Image>().fillAmount == 1)
		{
			waterslide.GetComponent<Image>().fillAmount = 0;
			WaterInc();
			waterimg.SetActive(false);
			waterpresd = false;
		}
		// An enabled AIRig marks a live animal and turns on the blood overlay; a disabled one
		// marks a carcass that can be eaten.
		if (col.gameObject.tag == "Enemies" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "Enemies" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			// inc is shared by every carcass with this tag and is not reset on exit, so steps
			// spent at different carcasses add up; at 700 (14 s with a 0.02 s fixed step) the
			// current carcass is removed uneaten.
			inc++;
			if(inc==700)
			{
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				inc=0; 
			}
			// The minimap icon is hidden as soon as the player stands on a downed animal.
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			bloodimg.SetActive(false);
			print("weat");
			// The meal completes only when the bar the player filled by holding MeatPress reaches
			// 1.
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				inprefs = 1;
				col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
				LionAnim.Play("idle");
				meatless.GetComponent<Image>().fillAmount = 0;
				// Each meal adds 0.3 hunger and 0.2 health through healthinc.
				healthinc();
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		}
		
		//LioN1 Reaction
		
		if (col.gameObject.tag == "EnemyL1" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "EnemyL1" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			// EnemyL1 uses inc2, and unlike the other tags its minimap icon is hidden only when it
			// is eaten.
			inc2++;
			if(inc2==700)
			{
				col.gameObject.SetActive(false);

				inc2=0; 
			}
			
			bloodimg.SetActive(false);
			print("weat");
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				// Eating an EnemyL1 carcass moves the quest to stage 1 and reports the stage
				// finished.
				PlayerPrefs.SetInt("TasksUnlock" , 1);
				inprefs = 1;
				col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
				LionAnim.Play("idle");
				meatless.GetComponent<Image>().fillAmount = 0;
				healthinc();
				states.isfinish();
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		}
		//LionL2 React
		if (col.gameObject.tag == "EnemyL2" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "EnemyL2" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			// EnemyL2 carcasses raise no kill counter.
			inc3++;
			if(inc3==700)
			{
				col.gameObject.SetActive(false);
				inc3=0; 
			}
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			bloodimg.SetActive(false);
			print("weat");
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				inprefs = 2;
				meatless.GetComponent<Image>().fillAmount = 0;
				healthinc();
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		}
		//LioL3 Eat
		if (col.gameObject.tag == "EnemyL3" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "EnemyL3" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			aaa=1;
			if(aaa==1)
			{
				aaa=2;
			}
			// L3CounterKill rises both on the 700-step timeout and on a completed meal; for
			// example, eating two EnemyL3 carcasses gives 2, which lets Update enable Lion's
			// collider.
			inc4++;
			if(inc4==700)
			{
				L3CounterKill++;
				col.gameObject.SetActive(false);
				inc4=0;
			}
			
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			bloodimg.SetActive(false);
			print("weat");
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				meatless.GetComponent<Image>().fillAmount = 0;
				healthinc();
				inprefs = 3;
				L3CounterKill++;
				
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		}
		//Animal L4 eat
		
		if (col.gameObject.tag == "EnemyL4" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "EnemyL4" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			// EnemyL4 meals and timeouts feed L4CounterKill, and at 3 Update enables Lion2's
			// collider.
			inc5++;
			if(inc5==700)
			{
				col.gameObject.SetActive(false);
				inc5=0;
				L4CounterKill++;
			}
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			bloodimg.SetActive(false);
			print("weat");
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				meatless.GetComponent<Image>().fillAmount = 0;
				healthinc();
				inprefs = 4;
				L4CounterKill++;
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		}
		
		//Animal L5 eat
		if (col.gameObject.tag == "EnemyL5" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "EnemyL5" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			// At 4, L5CounterKill makes Update call states.isfinish.
			inc6++;
			if(inc6==700)
			{
				L5CounterKill++;
				col.gameObject.SetActive(false);
				inc6=0;
			}
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			bloodimg.SetActive(false);
			print("weat");
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				meatless.GetComponent<Image>().fillAmount = 0;
				healthinc();
				inprefs = 5;
				L5CounterKill++;
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		}
		//L6 Life
		
		if (col.gameObject.tag == "EnemyL6" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "EnemyL6" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			// At 5, L6CounterKill makes Update call states.isfinish.
			inc7++;
			if(inc7==700)
			{
				L6CounterKill++;
				col.gameObject.SetActive(false);
				inc7=0;
			}
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			bloodimg.SetActive(false);
			print("weat");
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				meatless.GetComponent<Image>().fillAmount = 0;
				healthinc();
				inprefs = 6;
				L6CounterKill++;
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		}
		
		//l7  life
		if (col.gameObject.tag == "EnemyL7" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "EnemyL7" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			// At 6, L7CounterKill makes Update call states.isfinish.
			inc8++;
			if(inc8==700)
			{
				L7CounterKill++;
				col.gameObject.SetActive(false);
				inc8=0;
			}
			
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			bloodimg.SetActive(false);
			print("weat");
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				meatless.GetComponent<Image>().fillAmount = 0;
				healthinc();
				inprefs = 7;
				L7CounterKill++;
				
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		}
		//l8
		if (col.gameObject.tag == "EnemyL8" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "EnemyL8" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			// At 6, L8CounterKill makes Update call states.isfinish.
			inc9++;
			if(inc9==700)
			{
				col.gameObject.SetActive(false);
				inc9=0;
				L8CounterKill++;
			}
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			bloodimg.SetActive(false);
			print("weat");
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				meatless.GetComponent<Image>().fillAmount = 0;
				healthinc();
				inprefs = 8;
				L8CounterKill++;
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		}
		
		if (col.gameObject.tag == "EnemyL9" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "EnemyL9" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			// EnemyL9 and EnemyL10 raise no kill counter; they only refill the meters and set
			// inprefs.
			inc10++;
			if(inc10==700)
			{
				col.gameObject.SetActive(false);
				inc10=0;
			}
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			bloodimg.SetActive(false);
			print("weat");
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				meatless.GetComponent<Image>().fillAmount = 0;
				healthinc();
				inprefs = 9;
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		}
		
		if (col.gameObject.tag == "EnemyL10" && col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			bloodimg.SetActive(true);
		}
		else if (col.gameObject.tag == "EnemyL10" && !col.transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
		{
			inc11++;
			if(inc11==700)
			{
				col.gameObject.SetActive(false);
				inc11=0;
			}
			col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			bloodimg.SetActive(false);
			print("weat");
			if (meatless.GetComponent<Image>().fillAmount == 1)
			{
				meatless.GetComponent<Image>().fillAmount = 0;
				healthinc();
				inprefs = 10;
				col.gameObject.SetActive(false);
				MeatImg.SetActive(false);
				ispressdd = false;
			}
		} 
	}

	public void On()
	{
		// Hides btn.
		btn.SetActive(false);
	}

	IEnumerator DeactivateLater()
	{
		// Deactivating this object also stops its Update and any running coroutines.
		yield return new WaitForSeconds(15f);
		gameObject.SetActive(false);
	}

	void Update ()
	{

		// Warning icons are recomputed every frame from the current fill, so they switch off again
		// as soon as a meter rises above 0.6.
		if (HealthBtn.GetComponent<Image>().fillAmount <= 0.6f)
		{
			healthhel.SetActive(true);
		}else
		{
			healthhel.SetActive(false); 
		}
		if (hungerimg.GetComponent<Image>().fillAmount <= 0.6f)
		{
			hungerhel.SetActive(true);
		}else
		{
			hungerhel.SetActive(false); 
		}
		if (waterhealth.GetComponent<Image>().fillAmount <= 0.6f)
		{
			watwerhel.SetActive(true);
		}else
		{
			watwerhel.SetActive(false); 
		}

		// Counters are reset only in Start, so once a threshold is reached its action repeats
		// every frame.
		if (L3CounterKill >= 2)
		{

			Lion.GetComponent<BoxCollider>().enabled = true;
		}
		if (L4CounterKill >= 3)
		{
			Lion2.GetComponent<BoxCollider>().enabled = true;

		}
		
		if (L5CounterKill >= 4)
		{
			
			states.isfinish();
		}
		
		if (L6CounterKill >= 5)
		{
			states.isfinish();
			
		}
		if (L7CounterKill >= 6)
		{

			states.isfinish();
		}
		if (L8CounterKill >= 6)
		{

			states.isfinish();
		}
		if (Input.GetKeyDown(KeyCode.A))
		{
				// The A key puts the quest back to stage 0; stage 0 teleports only if
				// ChangePos1time is still 1.
				PlayerPrefs.SetInt("TasksUnlock" , 0);
		}
		
		// Read every frame; a missing key gives 0, so a fresh save starts at stage 0.
		int questcounter = PlayerPrefs.GetInt("TasksUnlock");
		if(questcounter == 0)
		{
			// Only stage 0 also opens the objective panel and the tutorial, once per load,
			// together with its teleport.
			if(ChangePos1time == 1)
			{
				
				gameObject.transform.position = PosL1.transform.position;
				states.isobjpanel();
				ChangePos1time = 2;
				tutorial.SetActive(true);
			}
			// Each stage block turns on its own panel, object and pause entry and turns off those
			// of lower stages; higher stages are not touched, and stage 0 only turns off tasks2.
			tasks1obj.SetActive(true);
			taskpauseobj1.SetActive(true);
			tasks1.SetActive(true);
			tasks2.SetActive(false);
		}
		
		
		if(questcounter == 1)
		{
			if(ChangePos2time == 1)
			{
				
				gameObject.transform.position = PosL2.transform.position;
				ChangePos2time = 2;
			}
			tasks1.SetActive(false);
			tasks2.SetActive(true);
			tasks1obj.SetActive(false);
			taskpauseobj1.SetActive(false);
			tasks2obj.SetActive(true);
			taskpauseobj2.SetActive(true);
		}
		
		
		if(questcounter == 2)
		{
			if(ChangePos3time == 1)
			{
				
				gameObject.transform.position = PosL3.transform.position;
				ChangePos3time = 2;
			}
			tasks1.SetActive(false);
			// The map stays shown for every stage from 2 onward.
			MAp.SetActive(true);
			tasks2.SetActive(false);
			tasks3.SetActive(true);
			tasks1obj.SetActive(false);
			taskpauseobj1.SetActive(false);
			tasks2obj.SetActive(false);
			taskpauseobj2.SetActive(false);
			tasks3obj.SetActive(true);
			taskpauseobj3.SetActive(true);
		}
		
		if(questcounter == 3)
		{
			if(ChangePos4time == 1)
			{
				
				gameObject.transform.position = PosL4.transform.position;
				ChangePos4time = 2;
			}
			tasks1.SetActive(false);
			MAp.SetActive(true);
			tasks2.SetActive(false);
			tasks3.SetActive(false);
			tasks4.SetActive(true);
			tasks1obj.SetActive(false);
			taskpauseobj1.SetActive(false);
			tasks2obj.SetActive(false);
			taskpauseobj2.SetActive(false);
			tasks3obj.SetActive(false);
			taskpauseobj3.SetActive(false);
			tasks4obj.SetActive(true);
			takpauseobj4.SetActive(true);
		}
		
		if(questcounter == 4)
		{
			if(ChangePos5time == 1)
			{

				gameObject.transform.position = PosL5.transform.position;
				ChangePos5time = 2;
			}
			tasks1.SetActive(false);
			MAp.SetActive(true);
			tasks2.SetActive(false);
			tasks3.SetActive(false);
			tasks4.SetActive(false);
			tasks5.SetActive(true);
			tasks1obj.SetActive(false);
			taskpauseobj1.SetActive(false);
			tasks2obj.SetActive(false);
			taskpauseobj2.SetActive(false);
			tasks3obj.SetActive(false);
			taskpauseobj3.SetActive(false);
			tasks4obj.SetActive(false);
			takpauseobj4.SetActive(false);
			tasks5obj.SetActive(true);
			taskpauseobj5.SetActive(true);
		}
		
		if(questcounter == 5)
		{
			if(ChangePos6time == 1)
			{

				gameObject.transform.position = PosL6.transform.position;
				ChangePos6time = 2;
			}
			tasks1.SetActive(false);
			MAp.SetActive(true);
			tasks2.SetActive(false);
			tasks3.SetActive(false);
			tasks4.SetActive(false);
			tasks5.SetActive(false);
			tasks6.SetActive(true);
			tasks1obj.SetActive(false);
			taskpauseobj1.SetActive(false);
			tasks2obj.SetActive(false);
			taskpauseobj2.SetActive(false);
			tasks3obj.SetActive(false);
			taskpauseobj3.SetActive(false);
			tasks4obj.SetActive(false);
			takpauseobj4.SetActive(false);
			tasks5obj.SetActive(false);
			taskpauseobj5.SetActive(false);
			tasks6obj.SetActive(true);
			taskpauseobj6.SetActive(true);
		}
		
		if(questcounter == 6)
		{
			if(ChangePos7time == 1)
			{

				gameObject.transform.position = PosL7.transform.position;
				ChangePos7time = 2;
			}
			tasks1.SetActive(false);
			MAp.SetActive(true);
			tasks2.SetActive(false);
			tasks3.SetActive(false);
			tasks4.SetActive(false);
			tasks5.SetActive(false);
			tasks6.SetActive(false);
			tasks7.SetActive(true);
			tasks1obj.SetActive(false);
			taskpauseobj1.SetActive(false);
			tasks2obj.SetActive(false);
			taskpauseobj2.SetActive(false);
			tasks3obj.SetActive(false);
			taskpauseobj3.SetActive(false);
			tasks4obj.SetActive(false);
			takpauseobj4.SetActive(false);
			tasks5obj.SetActive(false);
			taskpauseobj5.SetActive(false);
			tasks6obj.SetActive(false);
			taskpauseobj6.SetActive(false);
			tasks7obj.SetActive(true);
			taskpauseobj7.SetActive(true);
		}
		
		if(questcounter == 7)
		{
			if(ChangePos8time == 1)
			{

				gameObject.transform.position = PosL8.transform.position;
				ChangePos8time = 2;
			}
			tasks1.SetActive(false);
			MAp.SetActive(true);
			tasks2.SetActive(false);
			tasks3.SetActive(false);
			tasks4.SetActive(false);
			tasks5.SetActive(false);
			tasks6.SetActive(false);
			tasks7.SetActive(false);
			tasks8.SetActive(true);
			tasks1obj.SetActive(false);
			taskpauseobj1.SetActive(false);
			tasks2obj.SetActive(false);
			taskpauseobj2.SetActive(false);
			tasks3obj.SetActive(false);
			taskpauseobj3.SetActive(false);
			tasks4obj.SetActive(false);
			takpauseobj4.SetActive(false);
			tasks5obj.SetActive(false);
			taskpauseobj5.SetActive(false);
			tasks6obj.SetActive(false);
			taskpauseobj6.SetActive(false);
			tasks7obj.SetActive(false);
			taskpauseobj7.SetActive(false);
			tasks8obj.SetActive(true);
			taskpauseobj8.SetActive(true);
		}
		
		if(questcounter == 8)
		{
			if(ChangePos9time == 1)
			{

				gameObject.transform.position = PosL9.transform.position;
				ChangePos9time = 2;
			}
			tasks1.SetActive(false);
			MAp.SetActive(true);
			tasks2.SetActive(false);
			tasks3.SetActive(false);
			tasks4.SetActive(false);
			tasks5.SetActive(false);
			tasks6.SetActive(false);
			tasks7.SetActive(false);
			tasks8.SetActive(false);
			tasks9.SetActive(true);
			tasks1obj.SetActive(false);
			taskpauseobj1.SetActive(false);
			tasks2obj.SetActive(false);
			taskpauseobj2.SetActive(false);
			tasks3obj.SetActive(false);
			taskpauseobj3.SetActive(false);
			tasks4obj.SetActive(false);
			takpauseobj4.SetActive(false);
			tasks5obj.SetActive(false);
			taskpauseobj5.SetActive(false);
			tasks6obj.SetActive(false);
			taskpauseobj6.SetActive(false);
			tasks7obj.SetActive(false);
			taskpauseobj7.SetActive(false);
			tasks8obj.SetActive(false);
			taskpauseobj8.SetActive(false);
			tasks9obj.SetActive(true);
			taskpauseobj9.SetActive(true);
		}
		
		if(questcounter == 9)
		{
			if(ChangePos10time == 1)
			{

				gameObject.transform.position = PosL10.transform.position;
				ChangePos10time = 2;
			}
			tasks1.SetActive(false);
			MAp.SetActive(true);
			tasks2.SetActive(false);
			tasks3.SetActive(false);
			tasks4.SetActive(false);
			tasks5.SetActive(false);
			tasks6.SetActive(false);
			tasks7.SetActive(false);
			tasks8.SetActive(false);
			tasks9.SetActive(false);
			tasks10.SetActive(true);
			tasks1obj.SetActive(false);
			taskpauseobj1.SetActive(false);
			tasks2obj.SetActive(false);
			taskpauseobj2.SetActive(false);
			tasks3obj.SetActive(false);
			taskpauseobj3.SetActive(false);
			tasks4obj.SetActive(false);
			takpauseobj4.SetActive(false);
			tasks5obj.SetActive(false);
			taskpauseobj5.SetActive(false);
			tasks6obj.SetActive(false);
			taskpauseobj6.SetActive(false);
			tasks7obj.SetActive(false);
			taskpauseobj7.SetActive(false);
			tasks8obj.SetActive(false);
			taskpauseobj8.SetActive(false);
			tasks9obj.SetActive(false);
			taskpauseobj9.SetActive(false);
			tasks10obj.SetActive(true);
			taskpauseobj10.SetActive(true);
		}


		if (Input.GetKeyDown(KeyCode.B))
		{
		}
		// Forces normal time every frame while this object is active, so a timeScale set elsewhere
		// lasts at most until this Update.
		Time.timeScale = 1;
		// Fill is clamped, so a drained meter sits at exactly 0; the reason panel and isfailed are
		// then triggered every frame.
		if (waterhealth.GetComponent<Image>().fillAmount == 0)
		{
			WaterReason.SetActive(true);
			states.isfailed();
		}
		
		if(hungerimg.GetComponent<Image>().fillAmount == 0)
		{
			Hungerreason.SetActive(true);
			states.isfailed();
		}
		
		if( HealthBtn.GetComponent<Image>().fillAmount == 0)
		{
			healthReason.SetActive(true);
			states.isfailed();
		}
		
		// Hunger drops by 0.09 every 500 frames; from full, 11 drops leave 0.01 and the 12th
		// clamps to 0, which is 6000 frames or 100 s at 60 fps, so the rate depends on frame rate.
		hungerinc++;
		if(hungerinc==500)
		{
			hungerimg.GetComponent<Image>().fillAmount-=0.09f;
			hungerinc=0;
		}
		
		
		if (ispressdd == true)
		{
			// Adds 0.01 per frame while the meat button is held, about 100 frames from empty to
			// full.
			meatless.GetComponent<Image>().fillAmount += 0.01f;
		}else if (ispressdd == false)
		{
		}
		
		if (waterpresd == true)
		{
			waterslide.GetComponent<Image>().fillAmount += 0.01f;
		}else if (waterpresd == false)
		{
		}
		
		// Stamina moves 0.008 per frame, so a full bar empties in 125 frames of running and
		// refills in the same time when resting.
		if (isrun == true)
		{
			runimg.GetComponent<Image>().fillAmount -= 0.008f;
			controler12.GetComponent<ETCJoystick>().axisY.speed = 30;
			thrustimg.GetComponent<Image>().fillAmount-=0.001f;
		}else if (isrun == false){
			runimg.GetComponent<Image>().fillAmount += 0.008f;
			controler12.GetComponent<ETCJoystick>().axisY.speed = 15;
		}
		
		// With stamina at 0 this overrides the running speed of 30 set just above, leaving walking
		// speed.
		if (runimg.GetComponent<Image>().fillAmount == 0)
		{
			controler12.GetComponent<ETCJoystick>().axisY.speed = 15;
		}	
		// Checked last so that attacking wins over both running and walking speeds.
		if (isAttack)
		{
			controler12.GetComponent<ETCJoystick>().axisY.speed = 5;
		}
	}
	
	public void downnDD()
	{
		// Ends the attack slowdown; the next Update restores speed 15 or 30.
		print("falses");
		isAttack = false; 
	}
	
	public void eat()
	{
	}
	
	public void notEat()
	{
		
	}
	//attckanimation
	public void attack()
	{
		// Sets the slow speed at once, and Update keeps it at 5 for as long as isAttack stays
		// true.
		LionAnim.Play("clawsAttackCombo");
		controler12.GetComponent<ETCJoystick>().axisY.speed = 5;
		isAttack = true; 
	}
	
	
	public void healthdec()
	{
		
		// Each call removes 0.0005 health, so 2000 calls take a full bar to 0; healthdeccroco
		// removes ten times as much, 200 calls.
		HealthBtn.GetComponent<Image>().fillAmount-=0.0005f;
	}
	public void healthdeccroco()
	{
			HealthBtn.GetComponent<Image>().fillAmount-=0.005f;
	}
	
	public void healthinc()
	{
		// Plays the health and hunger gain animations and raises both meters; clamping at 1
		// discards any surplus.
		healthanim.Play();
		hungeranim.Play();
		hungerimg.GetComponent<Image>().fillAmount+=0.3f;
		HealthBtn.GetComponent<Image>().fillAmount+=0.2f;
	}
	
	public void WaterInc()
	{
		// Adds 0.8 water; for example, 0.3 plus 0.8 clamps to 1.
		wateranim.Play();
		waterhealth.GetComponent<Image>().fillAmount+=0.8f;
	}
	
	/// <summary>
	/// Read by Update every frame; run/runOut and attack/downnDD set them, and Start clears them.
	/// </summary>
	public bool isAttack;
	public bool isrun;
	
	/// <summary>
	/// The three meter bars; their Image fillAmount is the meter value.
	/// </summary>
	public GameObject HealthBtn;
	public GameObject waterhealth;
	public GameObject hungerimg;
	
	
	
	/// <summary>
	/// Static, so the values are shared by every instance and survive scene loads; Start resets
	/// ispressdd and waterpresd.
	/// </summary>
	public static bool ispressdd;
	public static bool notpessd;
	public static bool waterpresd;
	/// <summary>
	/// MeatImg is the eat prompt and meatless is the eating progress bar.
	/// </summary>
	public GameObject MeatImg;
	public GameObject meatless;
	
	/// <summary>
	/// waterimg is the drink prompt and waterslide is the drinking progress bar.
	/// </summary>
	public GameObject waterimg;
	public GameObject waterslide;
	
	/// <summary>
	/// Overlay shown while touching a live animal.
	/// </summary>
	public GameObject bloodimg;
	
	
	/// <summary>
	/// Receives isfinish, isfailed and isobjpanel to change the level state.
	/// </summary>
	public GAMEStates states;
	
	/// <summary>
	/// Shown when the matching meter reaches 0, before isfailed is called.
	/// </summary>
	public GameObject healthReason;
	public GameObject Hungerreason;
	public GameObject WaterReason;
	
	public GameObject mapimg;
}
