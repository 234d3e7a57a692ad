/*
 * Runs two timers that both begin at Start: after 2 seconds it plays the "anim" clip on this
 * object's Animation, and after 3 seconds it swaps from cam1 to cam2.
 */
using UnityEngine;
using System.Collections;

public class MainmenuCam2 : MonoBehaviour {

    public GameObject cam1;
    public GameObject cam2;

	// Use this for initialization
	void Start () {

        StartCoroutine(PlayAnim());
        StartCoroutine(SwitchCameras());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator PlayAnim()
    {
        yield return new WaitForSeconds(2);
        GetComponent<Animation>().Play("anim");
    }
    /// <summary>
    /// This delay counts from Start, not from the end of PlayAnim, so the swap comes one second
    /// after the clip begins.
    /// </summary>
    IEnumerator SwitchCameras()
    {
        yield return new WaitForSeconds(3);
        cam1.SetActive(false);
        cam2.SetActive(true);
    }
}
