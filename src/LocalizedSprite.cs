/*
 * Sets the sibling Image to the localized sprite for key at Start, or for a new key through
 * setKey.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LocalizedSprite : MonoBehaviour
{
	public string key;

	void Start()
	{
		if (!key.Equals(string.Empty))
		{
			GetComponent<Image>().sprite = Localizator.GetSpriteValue(key);
		}
	}

    void Update()
    {
        
    }

	public void setKey(string key) {
	GetComponent<Image>().sprite = Localizator.GetSpriteValue(key);
	}
}
