/*
 * Switches the lion's legacy Animation clips and sets the Y-axis speed of the ETCJoystick on
 * controler12 so movement speed matches the clip: 2 for walk in downn, 5 for attack, 15 for run.
 * The aa flag is raised by attack and lowered by downnDD. The K key replays the attack in Update
 * without touching aa.
 */
using UnityEngine;
using System.Collections;

public class AnimationControler : MonoBehaviour {
    public Animation LionAnim;
    public GameObject controler12;
    public bool aa;
	// Use this for initialization
	void Start () {
        aa = false;
	}
	
    IEnumerator SetRunSpeedLater()
    {
        yield return new WaitForSeconds(3);
        controler12.GetComponent<ETCJoystick>().axisY.speed = 30;
    }
    public void downnDD()
    {
        print("falses");
        aa = false;
    }
    public void downn()
    {
        controler12.GetComponent<ETCJoystick>().axisY.speed = 2;
        LionAnim.CrossFade("walk", 0.3f);
    }
    public void UP()
    {
        LionAnim.CrossFade("walk", 0.3f);
    }
    public void stop()
    {
        LionAnim.CrossFade("idle", 0.4f);
    }
    public void run()
    {
        controler12.GetComponent<ETCJoystick>().axisY.speed = 15;
        // The one-second fade blends into the run more slowly than the 0.3 and 0.4 second walk and
        // idle fades.
        LionAnim.CrossFade("run", 1f);
    }
    public void attack()
    {
        LionAnim.Play("clawsAttackCombo");
        controler12.GetComponent<ETCJoystick>().axisY.speed = 5;
        aa = true;
        print("true");
    }
	void Update () {
        if (Input.GetKeyUp(KeyCode.K))
        {
            LionAnim.Play("clawsAttackCombo");
            controler12.GetComponent<ETCJoystick>().axisY.speed = 5;
        }
	}
}
