using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UINewline : MonoBehaviour {

	Text text;

	// Use this for initialization
	void Start () 
	{
		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (text.text.Contains ("<br>") || text.text.Contains ("<BR>")) {
			text.text = text.text.Replace ("<br>", "\n");
			text.text = text.text.Replace ("<BR>", "\n");
		}
	}
}
