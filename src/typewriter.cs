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
		// Captures the authored text once, then reveals it one character per 0.1s, from the start
		// again each time it is enabled.
		if (story == null) story = txt.text;
		txt.text = string.Empty;
		StopCoroutine("PlayText");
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
