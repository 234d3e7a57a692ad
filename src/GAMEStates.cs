/*
 * Holds the run-wide score and drives the end-of-level, pause and objective panels. Enemies call
 * ScoreInc, and Update copies TotalScore into the text each frame. isfailed or isfinish arms a
 * frame counter that Update advances until it shows the failed or complete panel and sets the
 * static ispauseActive. isfinish also saves progress in PlayerPrefs under "opl".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GAMEStates : MonoBehaviour {

    public GameObject failed;
    public GameObject pause;
    public GameObject complete;
    public GameObject objpanel;
    public GameObject loading;
    public GameObject bgimage;
    public GameObject bgobjimg;
    public static bool ispauseActive;
    /// <summary>
    /// It is static, so the score outlives this component and carries into newly loaded scenes, and
    /// Start never resets it.
    /// </summary>
    public static int TotalScore;
    public Text TotalScoretxt;
    bool isfail;
    bool iscom;
    int endPanelFrames;
    int a;
	// Use this for initialization
	void Start () {
        iscom = false;
        endPanelFrames = 0;
        a = 1;
	}
    /// <summary>
    /// Adds a fixed 30 per call, and each enemy's own latch keeps a kill from adding it twice.
    /// </summary>
    public void ScoreInc()
    {
        TotalScore += 30;
    }
	// Update is called once per frame
	void Update () {
        TotalScoretxt.text = TotalScore.ToString();
        // isfailed or isfinish set endPanelFrames to 1, and it counts up once per frame. At 30 it
        // resets and the panel appears, 29 frames after the call.
        if (endPanelFrames > 0)
        {
            endPanelFrames++;
            if(endPanelFrames==30)
            {
                endPanelFrames = 0;
                ispauseActive = true;
                if(isfail)
                {
                    failed.SetActive(true);
                }
                if(iscom)
                {
                    complete.SetActive(true);
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape) && !failed.activeSelf && !complete.activeSelf)
        {

        }
	}
    
    /// <summary>
    /// Even a zero-second wait defers the activation until the coroutine resumes. A
    /// SetActive(false) made later in the same call is therefore overridden.
    /// </summary>
    IEnumerator ShowBackground()
    {
        yield return new WaitForSeconds(0.0f);
        bgimage.SetActive(true);
    }
    public void ispause(bool paused)
    {
        if(paused)
        {
            pause.SetActive(true);
            ispauseActive = true;
            StartCoroutine(ShowBackground());
        }
        else
        {
            pause.SetActive(false);
            ispauseActive = false;
            bgimage.SetActive(false);
        }
    }
    public void isobjpanel()
    {
        StartCoroutine(ShowBackground());
        objpanel.SetActive(true);
        complete.SetActive(false);
        // bgimage is cleared here at once, but the ShowBackground coroutine started above turns it
        // back on when it resumes.
        bgimage.SetActive(false);
    }
    public void isobjpanelfals()
    {
        objpanel.SetActive(false);
        complete.SetActive(false);
        bgimage.SetActive(false);
        bgobjimg.SetActive(true);
        StartCoroutine(HideObjectiveBackground());
    }
    IEnumerator HideObjectiveBackground()
    {
        yield return new WaitForSeconds(1);
        bgobjimg.SetActive(false);
    }

    public void isfailed()
    {
        // A nonzero endPanelFrames means an end panel is pending, so repeated fail or finish calls
        // during the delay are ignored.
        if (endPanelFrames == 0)
        {
            endPanelFrames = 1;
            isfail = true;
            StartCoroutine(ShowBackground());
            if(a==1)
            {
                a = 2;
            }
        }
    }
    public void isfinish()
    {
        if (endPanelFrames == 0)
        {
            StartCoroutine(ShowBackground());
            if (Application.loadedLevelName != "Level10")
            {
                // Stores only a higher build index, so replaying an earlier level never lowers
                // progress, and an unset key reads as 0. Example: finishing build index 4 with
                // "opl" at 2 saves 4.
                if (PlayerPrefs.GetInt("opl") < Application.loadedLevel)
                {
                    PlayerPrefs.SetInt("opl", Application.loadedLevel);
                }
            }
            endPanelFrames = 1;
            iscom = true;
            if (a == 1)
            {
                a = 2;
            }
        }
    }
    /// <summary>
    /// Only the static pause flag is cleared, and no panel is hidden.
    /// </summary>
    public void resetvalue()
    {
        ispauseActive = false;
    }
}
