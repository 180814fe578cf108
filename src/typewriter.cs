using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class typewriter : MonoBehaviour
{
	private Text txt;
	private string story;


	public void OnEnable()
	{
		txt = GetComponent<Text>();
		// Captures the authored text, then reveals it one character per 0.1s.
		story = txt.text;
		txt.text = string.Empty;
		StartCoroutine("PlayText");
	}

	IEnumerator PlayText()
	{
		foreach (char c in story)
		{
			txt.text += c;
			yield return new WaitForSeconds(.1f);
		}
	}
}
