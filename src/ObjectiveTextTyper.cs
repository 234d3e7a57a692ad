using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ObjectiveTextTyper : MonoBehaviour {

	private Text textComp;
	private string whatText; //variable that'll hold the text on the gameobject's text component
	private AudioSource source;
	public AudioClip clip; //sound to be played while typing
	public float letterSpeed = 0.05F; //how long between each letter appears
	

	void Start () {


		textComp = GetComponent<Text>();
		// Adds an AudioSource when none is present so PlayOneShot below has one to play through.
		if(GetComponent<AudioSource>() != null)//checks for an audiosource
			source = GetComponent<AudioSource>();

		else{//if none, add one
			gameObject.AddComponent<AudioSource>();
			source = GetComponent<AudioSource>();
		}

		// The text set in the editor is saved before TypeText clears it, then retyped one
		// character every letterSpeed seconds.
		whatText = textComp.text; //stores what the text says into a variable
		StartCoroutine(TypeText());//start the sequence
						
	}
	IEnumerator TypeText(){ //the sequence
		textComp.text = string.Empty; //make the textComp's text empty

		foreach(char letter in whatText.ToCharArray()){//foreach letter
			// The clip restarts only after it finishes, not once per letter.
			if(!source.isPlaying){
				source.PlayOneShot(clip);
			}
			textComp.text += letter; //add a letter to the textComp's text
			yield return new WaitForSeconds(letterSpeed); //wait for a bit
		}
	}
}
