/*
 * Maps string keys to per-language text and sprites. The static constructor fills two nested
 * dictionaries, keyed first by Language and then by key. Getters index them with activeLanguage,
 * which Initializer.Awake sets. GetTextValue first tries localizedText, indexed by language, and
 * falls back to the built-in tables only when that lookup has no such key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public partial class Localizator
{
	/// <summary>
	/// This is set once in Initializer.Awake. Changing it later affects only lookups made
	/// afterwards, because components that already filled their text in Start keep it.
	/// </summary>
	public static Language activeLanguage;

	private static Dictionary<Language, Dictionary<string, string>> _localizedTexts;
	private static Dictionary<Language, Dictionary<string, Sprite>> _localizedSprites;

    public static string GetTextValue(string key)
	{
		// Spreadsheet rows loaded by Awake answer first; other keys come from the built-in tables.
		if (localizedText != null && localizedText.ContainsKey(key))
			return localizedText[key][language];
		// A missing language or key throws KeyNotFoundException, which is caught and logged. The
		// method then returns the empty string, so the caller shows blank text rather than
		// failing.
		string value = string.Empty;
		try
		{
			value = _localizedTexts[activeLanguage][key];
		}
		catch(Exception ex)
		{
			Debug.Log(ex.StackTrace);
		}

		return value;
	}

	/// <summary>
	/// This follows the same lookup as GetTextValue, but a miss returns null, which leaves an Image
	/// with no sprite.
	/// </summary>
	public static Sprite GetSpriteValue(string key)
	{
		try
		{
			return _localizedSprites[activeLanguage][key];
		}
		catch(Exception ex)
		{
			Debug.Log(ex.StackTrace);
			return null;
		}
	}

	

	/// <summary>
	/// This runs once, on the first access to any Localizator member. The Resources.Load calls
	/// happen at that moment, and a missing asset path stores null rather than throwing.
	/// </summary>
	static Localizator()
	{
		// Both languages need the same keys. For example, a key present only in RU yields an empty
		// string while English is active.
		_localizedTexts = new Dictionary<Language, Dictionary<string, string>>
		{
			{
				Language.RU, new Dictionary<string, string>
				{
					{ "Start", "СТАРТ" },
					{ "MoreGames", "ЕЩЕ ИГРЫ" },
					{ "Rate", "ОЦЕНИТЬ" },
					{ "yes", "ДА" },
					{ "no", "НЕТ" },
					{ "cancel", "ОТМЕНА" },
					{ "later", "ПОЗЖЕ" },
					{ "ads_text", "Посмотреть рекламу, чтобы открыть шокер?" },
					{ "ads_text_2", "Посмотреть рекламу, чтобы открыть?" },
					{ "rate_text", "Есть идеи новых фич или приколов?\nРасскажи в отзывах, что нам добавить!" },
					{ "load", "Реклама загружается..." },
					{ "comment", "Оставьте ваш комментарий..." },
					{ "sended", "Спасибо за отзыв." },
					{ "send", "Отправить" },
				    { "connecting_no_load", "Реклама загружается..." },
					{ "great", "Великолепно!" },

				}
			},
			{
				Language.EN, new Dictionary<string, string>
				{
					{ "Start", "START" },
					{ "MoreGames", "MORE GAMES" },
					{ "Rate", "RATE" },
					{ "yes", "YES" },
					{ "no", "NO" },
					{ "cancel", "CANCEL" },
					{ "later", "LATER" },
					{ "ads_text", "Watch ADS to open the  stun gun?" },
					{ "ads_text_2", "Watch ADS to open?" },
					{ "rate_text", "Any ideas of new features or pranks?\nTell us in the reviews of what should be added!"},
					{ "load", "advertising is loading..." },
					{ "comment", "Leave your comment..." },
					{ "send", "Send" },
					{ "sended", "Thanks for your feedback." },
					{ "connecting_no_load", "Advertising is loading..." },
					{ "great", "Great job!" },

				}
			}
		};
		_localizedSprites = new Dictionary<Language, Dictionary<string, Sprite>>
		{
			{
				Language.RU, new Dictionary<string, Sprite>
				{
					{ "fon_rate", Resources.Load<Sprite>("Sprites/Rate/bcg1") },
					{ "fon_rate_2", Resources.Load<Sprite>("Sprites/Rate/bcg3") }
				}
			},
			{
				Language.EN, new Dictionary<string, Sprite>
				{
					{ "fon_rate", Resources.Load<Sprite>("Sprites/Rate/bcg2") },
					{ "fon_rate_2", Resources.Load<Sprite>("Sprites/Rate/bcg4") }
				}
			}
		};
    }
}
