/*
 * Handles the in-game UI buttons for pause, resume, restart, returning to the menu and moving
 * between objective panels. Each state change is passed to a GAMEStates component on the same
 * object. Restart, Menuscene and Next share one static counter that picks which ad network shows
 * an interstitial before the action continues.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ChartboostSDK;
using UnityEngine.Advertisements;
  
public class ButtonsRaycasting : MonoBehaviour {

	/// <summary>
	/// Static, so it keeps its value across scene reloads and is shared by all three ad-showing
	/// buttons.
	/// </summary>
	public static int Counter;
    Ray ray;
    RaycastHit hit;

	void Update() {
		
       
         
	}

    IEnumerator ShowAd()
    {
        while (!Advertisement.IsReady())
            yield return null;

        Advertisement.Show(); 

    }

	  void Start()
	{
	}

    public void  Pause()
    {
		GetComponent<GAMEStates>().ispause(true);

    }

    public void Resume()
    {
		GetComponent<GAMEStates>().ispause(false);

    }
	public void Restart()
	{
           // Incremented before the checks: starting from 0, the first press makes it 1 and shows
           // a Unity ad if one is ready, and the second press makes it 2, shows Chartboost and
           // resets it to 0.
           Counter++;

        if (Counter == 0)
        {	

            GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
        }
        else
        if (Counter == 1)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
        else
            if (Counter == 2)
            {
                Chartboost.showInterstitial(CBLocation.Default);  
                Counter = 0;
            } 

		// Game values are reset before the current scene is reloaded by name.
		GetComponent<GAMEStates>().resetvalue();

		Application.LoadLevel(Application.loadedLevelName);

	}


	public void Menuscene()
	{
		Counter++;
		
		if (Counter == 0)
		{	
			GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
		}
		else
			if (Counter == 1)
		{
			if (Advertisement.IsReady())
			{
				Advertisement.Show();
			}
		}
		else
			if (Counter == 2)
		{
			Chartboost.showInterstitial(CBLocation.Default);  
			Counter = 0;
		} 
		GetComponent<GAMEStates>().resetvalue();
		Application.LoadLevel("MainMenu");

       
    }
    public void Next()
	{
         
            Counter ++;

          if (Counter == 0)
          {	

            GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
          }
          else
          if (Counter == 1)
          {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
          }
          else
            if (Counter == 2)
            {
                Chartboost.showInterstitial(CBLocation.Default);  
                Counter = 0;
            } 
        // Unlike Restart and Menuscene, this loads no scene and only asks GAMEStates to show the
        // objective panel.
        GetComponent<GAMEStates>().isobjpanel();
        
    }

    public void Nextobj()
    {
		
                GetComponent<GAMEStates>().isobjpanelfals();

    }
   
   
}
