using System;
using System.CodeDom.Compiler;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Object = System.Object;
using Debug = UnityEngine.Debug;
/**
 * Localizator represents db for localized resources
 * To use it, simply call function like GetTextValue()
 */ 

public partial class Localizator : MonoBehaviour
{
    #region CONSTANTS

    private static string BASE_URL = "https://spreadsheets.google.com/feeds/list/";

    private static string FORMAT_URL = "/4/public/values?alt=json";

    private static string SpreadSheetId = "YOUR_SPREADSHEET_ID";

    #endregion

    public static Dictionary<string, Dictionary<Language, string>> localizedText;

    /// <summary>
    /// A flat list read in threes: key, English, Russian. Example: ["k","a","b"] gives
    /// localizedText["k"][EN] == "a". It must be filled before the first Awake.
    /// </summary>
    public static List<string> generalSpreadSheet;

    public static Language language;

    void Awake()
    {
        language = activeLanguage;

        LoadLocalizedText();
    }

    void LoadLocalizedText()
    {
        // The table is built once per process; later Awake calls only log its size.
        if (localizedText == null)
        {
            localizedText = new Dictionary<string, Dictionary<Language, string>>();
            MapSpreadSheetToLocalizedText();
        }
        else
        {
            LogSuccessLoaded(localizedText.Count);
        }
    }

    private void MapSpreadSheetToLocalizedText()
    {
        // A count not divisible by 3 throws on the last index, and a repeated key throws from
        // Dictionary.Add.
        for (int i = 0; i < generalSpreadSheet.Count; i += 3)
        {
            localizedText.Add(generalSpreadSheet[i], new Dictionary<Language, string>()
            {
                { Language.EN, generalSpreadSheet[i + 1] },
                { Language.RU, generalSpreadSheet[i + 2] }
            });
        }
        LogSuccessLoaded(localizedText.Count);
    }

    private void LogSuccessLoaded(int textSize)
    {
        Debug.Log("Success loaded");
        Debug.Log($"Text size: {textSize}");
    }
}
