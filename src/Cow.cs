/*
 * Tracks one enemy's health bar, its attacks on the player and its death, all checked each frame
 * in Update. While a Player-tagged collider is inside this trigger, iscow is true, and every frame
 * the player spends attacking drains the Healthimg fill. When the fill reaches zero the enemy
 * scores once through GAMEStates, stops its AI and plays its death clip. Damage to the player
 * comes from the AI's working memory, not from the trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using RAIN.Core;
using RAIN.Action;
public class Cow : MonoBehaviour {

    public PlayerHealth playerr;
    public  GAMEStates states;
    public Animation anim;
    public bool IsDead;
    private int howManyDamages;
    private bool activateScreamAndFollow;
    private bool isWounded;
    private bool wasWounded;
    private Transform player;
    public bool isact;
    public static bool isattacking;
    public GameObject Healthimg;
    public GameObject MeatImg;
    public GameObject meatless;
    public bool iscow;
    private AIRig agent;
    public int a;
    // Use this for initialization
    void Start () {
        iscow = false;
        a = 0;
        agent =GetComponentInChildren<AIRig>();

        isattacking = false;
    }

	// Update is called once per frame
	void Update () {
        // Calls healthdec on every frame the AI memory item "isattack" is true, but only while the
        // "AI" child's AIRig is enabled, so disabling the rig at death ends the damage.
        if (agent.AI.WorkingMemory.GetItem<bool>("isattack")  && transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
        {
            playerr.healthdec();
        }
        if (iscow && playerr.isAttack)
        {
            print("ooooahn");
            Healthimg.GetComponent<Image>().fillAmount -= 0.009f;
        }
        // Image.fillAmount is clamped to 0–1, so draining 0.009 per frame from full settles at
        // exactly 0 after 112 frames. The latch a then moves from 0 to 1, so the score and death
        // steps run only once.
        if (Healthimg.GetComponent<Image>().fillAmount == 0 && a == 0)
        {
            states.ScoreInc();
            transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled = false;
            MeatImg.SetActive(true);
            anim.Play("death");
            a = 1;
        }
    }
   

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            iscow = true;
            print("okkkkkkk");
            if (playerr.isAttack)
            {
            }
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            print("notok");
            iscow = false;
            MeatImg.SetActive(false);
        }
    }

    /// <summary>
    /// The IsDead check makes repeated calls harmless, since only the first one reaches Destroy.
    /// </summary>
    public void DieEnemy()
    {
        if (!IsDead)
        {
            IsDead = true;
            Destroy(gameObject);
            
        }
    }
    public void solderActive()
    {
        isact= true;
    }
}
