/*
 * Main menu handlers that restore normal time on entry, load scene selection, and open store pages
 * for more games and for rating.
 */
using UnityEngine;

public class ManuSceneScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Time scale is global and persists across scene loads, so the menu sets normal speed when
        // it starts.
        Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
	}

    public void play()
    {
        Application.LoadLevel("SceneSelection");
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Bluefern+Studio");


    }
    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.quatavo.ultimate.clan.attack.wild.lion");

     }
}
