/*
 * Runs the level-select screen. Start hides the levels entries that saved progress covers, Escape
 * loads the "ManuScene" scene, and each levelN method loads scene "LevelN" by name. The "opl" key
 * it reads is the one GAMEStates.isfinish raises to the highest finished build index, so finishing
 * more levels hides more entries on the next visit. Every load method also shows this object's
 * "loading" child after starting the load.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {

    public GameObject[] levels;
	// Use this for initialization
	void Start () {
        // "opl" is 0 when never set, so levels[0] is always deactivated. Entries 0 through
        // savedLevel are deactivated, so the array needs at least savedLevel + 1 elements. For
        // example, opl 3 deactivates levels[0] to levels[3].
        int savedLevel = PlayerPrefs.GetInt("opl");
        for (int i = 0; i <= savedLevel; i++)
        {
            levels[i].SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        // GetKeyDown is true only on the frame the key goes down, so holding Escape starts a
        // single load.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("ManuScene");
        }
	}
    /// <summary>
    /// The scene name must match a scene in the build. The "loading" object must be a child named
    /// "loading", or FindChild returns null and SetActive throws.
    /// </summary>
    public void level1()
    {
        Application.LoadLevel("Level1");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level2()
    {
        Application.LoadLevel("Level2");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level3()
    {
        Application.LoadLevel("Level3");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level4()
    {
        Application.LoadLevel("Level4");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level5()
    {
        Application.LoadLevel("Level5");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    /// <summary>
    /// Progress in "opl" is a build index, while these methods load by name. Hiding levels[i]
    /// therefore lines up with these scenes only when the array order follows the build order.
    /// </summary>
    public void level6()
    {
        Application.LoadLevel("Level6");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level7()
    {
        Application.LoadLevel("Level7");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level8()
    {
        Application.LoadLevel("Level8");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level9()
    {
        Application.LoadLevel("Level9");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    /// <summary>
    /// Finishing "Level10" never updates "opl", because isfinish skips that scene name.
    /// </summary>
    public void level10()
    {
        Application.LoadLevel("Level10");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level11()
    {
        Application.LoadLevel("Level11");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level12()
    {
        Application.LoadLevel("Level12");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level13()
    {
        Application.LoadLevel("Level13");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level14()
    {
        Application.LoadLevel("Level14");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    /// <summary>
    /// Like the others, this shows the loading child only after LoadLevel has been called.
    /// </summary>
    public void level15()
    {
        Application.LoadLevel("Level15");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level16()
    {
        Application.LoadLevel("Level16");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level17()
    {
        Application.LoadLevel("Level17");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level18()
    {
        Application.LoadLevel("Level18");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level19()
    {
        Application.LoadLevel("Level19");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    /// <summary>
    /// Each method differs only in the scene name string, and there is no bounds or progress check
    /// before loading.
    /// </summary>
    public void level20()
    {
        Application.LoadLevel("Level20");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level21()
    {
        Application.LoadLevel("Level21");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level22()
    {
        Application.LoadLevel("Level22");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level23()
    {
        Application.LoadLevel("Level23");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level24()
    {
        Application.LoadLevel("Level24");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    /// <summary>
    /// Entries not hidden in Start stay active, so any scene here can be loaded regardless of saved
    /// progress.
    /// </summary>
    public void level25()
    {
        Application.LoadLevel("Level25");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level26()
    {
        Application.LoadLevel("Level26");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level27()
    {
        Application.LoadLevel("Level27");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level28()
    {
        Application.LoadLevel("Level28");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    public void level29()
    {
        Application.LoadLevel("Level29");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
    /// <summary>
    /// Adding a level means adding a method here, a matching scene in the build and, if its entry
    /// should hide, a levels element.
    /// </summary>
    public void level30()
    {
        Application.LoadLevel("Level30");
        transform.FindChild("loading").gameObject.SetActive(true);
    }
}
