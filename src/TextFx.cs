/*
 * Writes the given text into the TextMesh on the same object.
 */
using UnityEngine;

public class TextFx : MonoBehaviour {

	public void ChangeText(string txt){
		GetComponent<TextMesh>().text = txt;
	}
}
