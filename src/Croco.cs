/*
 * Runs this enemy's health bar, its attacks on the player and its death from Update. Player damage
 * comes from the AI working memory item "isattack" and goes through healthdeccroco. The health
 * fill drains only while the player is inside the trigger and attacking. When the fill is empty,
 * one score award, the AI shutdown and the death clip follow, guarded by the latch a.
 */
using UnityEngine;
using UnityEngine.UI;
using RAIN.Core;
using RAIN.Action;
public class Croco : MonoBehaviour {

    public PlayerHealth playerr;
    public GAMEStates states;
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
        // The AIRig on the "AI" child must stay enabled for the damage to apply, and the death
        // step turns it off.
        if (agent.AI.WorkingMemory.GetItem<bool>("isattack")  && transform.FindChild("AI").gameObject.GetComponent<AIRig>().enabled)
        {
            playerr.healthdeccroco();
        }
        if (iscow && playerr.isAttack)
        {
            print("ooooahn");
            // At 0.005 per frame a full bar takes about 200 attacking frames to empty, slower than
            // the 0.009 drain in Cow.
            Healthimg.GetComponent<Image>().fillAmount -= 0.005f;
        }
        // fillAmount is clamped at 0, so the equality holds once drained, and a set to 1 keeps
        // ScoreInc from repeating.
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
    /// IsDead guards Destroy, so a second call does nothing.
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
