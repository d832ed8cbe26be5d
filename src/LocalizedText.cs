/*
 * Fills the sibling Text with the localized string for key at Start, or for a new key through
 * setKey.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour
{
	public string key;

	void Start()
	{
		if (!key.Equals(string.Empty))
		{
			GetComponent<Text>().text = Localizator.GetTextValue(key);
		}
	}

	public void setKey(string key) {
	GetComponent<Text>().text = Localizator.GetTextValue(key);
	}
}
