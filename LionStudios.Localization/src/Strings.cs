/*
 * Loads a CSV text asset from Resources into a static keyword-to-text table and serves lookups
 * from it through a single scene component. Awake keeps the component alive across scenes and
 * parses the file. While parsing, the header row picks the column for the device language, or for
 * the inspector override, and is checked against the expected language list. Get finds the
 * component through Instance and reads the shared table. The table is static and never cleared, so
 * a second parse adds new keys and keeps existing entries unchanged.
 */
using UnityEngine;
using System.Text;
using System;
using System.Linq;
using System.Collections.Generic;

namespace LionStudios.Localization
{
    [System.Serializable]
    public class Strings : MonoBehaviour
    {
        /// <summary>
        /// Cached by Instance after the first scene search; Get and ParseStringsFile both depend on
        /// one Strings component existing in the scene.
        /// </summary>
        private static Strings strings;

        static string stringsResourceFileName = "Strings";

        [SerializeField, Tooltip("By default, the Strings class initializes based upon the set device language.  By setting this value to true, you can override the automatic languge detection and set the language manually using the field below.")]
        bool overrideDeviceLanguage;

        [SerializeField]
        SystemLanguage languageOverride;

        [SerializeField]
        List<SystemLanguage> availableLanguages = new List<SystemLanguage>();

        [SerializeField]
        List<SystemLanguage> capslockBlackList = new List<SystemLanguage>();

        [SerializeField,  Tooltip("This will unify the 4 languages to the ones used by Google Sheets and other applications (Chinese(CN), Chinese(HK), Chinese(TW) -> Chinese")]
        bool unifyChineseLanguages = false;

        /// <summary>
        /// Keys are stored exactly as written in the ID column, while lookups pass through
        /// FormatKey first.
        /// </summary>
        private static Dictionary<string, string> translations = new Dictionary<string, string>();

        /// <summary>
        /// Column positions for the key and the chosen language. translationIdx stays 1 unless a
        /// header cell matches the selected language.
        /// </summary>
        private int idIdx = 0;
        private int translationIdx = 1;

        public static Strings Instance
        {
            get
            {
                // A scene search runs only while no instance is cached; if none exists, callers of
                // Get receive null here.
                if (strings == null)
                    strings = FindObjectOfType<Strings>();
                return strings;
            }
        }

        void Awake()
        {
            // Keeping the object across scene loads keeps this component findable by Instance
            // after later scenes load.
            DontDestroyOnLoad(gameObject);
            ParseStringsFile(availableLanguages, stringsResourceFileName);
        }

        /// <summary>
        /// Get the string of text associated with the keyword.
        /// </summary>
        /// <param name="keyword"> The correlating keyword for some text. </param>
        /// <returns> Returns the associated text that corresponds with the given keyword. </returns>
        public static string Get(string keyword)
        {
            return Instance.GetImpl(keyword);
        }

        private string GetImpl(string keyword)
        {
            // Example: " Play Button " becomes "Play_Button" before lookup.
            string skey = FormatKey(keyword);
            if (translations.TryGetValue(skey, out string value))
                return value;

            // The fallback key is exempt from the log, so asking for it directly does not report
            // itself.
            if (keyword != "Misc_Missing_Localization")
                Debug.LogErrorFormat("LocalizedText: {0} was not found in this language.", skey);

            // With the fallback entry holding text M, a missing "Play_Button" returns
            // "M[Play_Button]"; without it, the fixed marker holds the key instead.
            if (translations.TryGetValue("Misc_Missing_Localization", out string missingMsg))
                return $"{missingMsg}[{skey}]";

            return $"MISSING_LOC[{skey}]";
        }

        public static void ParseStringsFile(List<SystemLanguage> expectedLanguages, string resourceFileName = "Strings")
        {
            Strings instance = Instance;

            // The passed list replaces the expected languages used by the header check in
            // SetIndices. Awake passes the component's own list.
            instance.availableLanguages = expectedLanguages;
            stringsResourceFileName = resourceFileName;

            TextAsset dataset = Resources.Load<TextAsset>(resourceFileName);
            // A missing resource only logs; any entries already in the table stay usable.
            if(dataset == null)
            {
                Debug.LogError("Can't find translation resource file");
            }
            else
            {
                instance.ParseStringsFileImpl(dataset);
            }
        }

        private void ParseStringsFileImpl(TextAsset dataset)
        {
            string contents = dataset.text;
            List<string[]> rows = new List<string[]>();
            int currentRowsCount = 0;

            StringBuilder builder = new StringBuilder();
            // True between an opening and a closing quote. Commas and line breaks are kept as cell
            // text while it is set.
            bool hasDataBetweenQuotationMarks = false;
            List<string> cellsFromParsedRow = new List<string>();
            char[] contentsArray = contents.ToArray();
            for (int idx = 0; idx < contentsArray.Length; idx++)
            {
                char currChar = contentsArray[idx];
                if (currChar == ',' && !hasDataBetweenQuotationMarks)
                {
                    cellsFromParsedRow.Add(builder.ToString());
                    builder.Remove(0, builder.Length);
                    continue;
                }
                // A line break inside quotes is part of the cell text too; only one outside ends
                // the row.
                if (currChar == '\n' && !hasDataBetweenQuotationMarks)
                {
                    cellsFromParsedRow.Add(builder.ToString());
                    builder.Remove(0, builder.Length);
                    if (currentRowsCount == 0)
                    {
                        // Only the first row runs SetIndices. If the text has no line break
                        // outside quotes, it never runs, and translationIdx stays 1.
                        SetIndices(cellsFromParsedRow.ToArray(), overrideDeviceLanguage ? languageOverride : Application.systemLanguage);
                    }
                    rows.Add(cellsFromParsedRow.ToArray());
                    cellsFromParsedRow.Clear();

                    currentRowsCount++;
                }
                else if (currChar == '\r')
                {
                    // Carriage returns are dropped everywhere, even inside quotes, so CRLF files
                    // parse like LF files.
                    continue;
                }
                else if (hasDataBetweenQuotationMarks && currChar == '"' && idx + 1 < contentsArray.Length && contentsArray[idx + 1] == '"')
                {
                    builder.Append('"');
                    idx++;
                }
                else if (currChar == '"')
                {
                    hasDataBetweenQuotationMarks = !hasDataBetweenQuotationMarks;
                }
                else
                {
                    builder.Append(currChar); // otherwise just append the character normally
                }
            }
            // Flushes the last cell, so text without a trailing newline still yields its last row.
            // A trailing newline instead adds a row holding one empty cell, which the empty-key
            // check skips.
            cellsFromParsedRow.Add(builder.ToString());
            rows.Add(cellsFromParsedRow.ToArray());
            for (int i = 1; i < rows.Count; i++) // We skipp the first row because of the header
            {
                string rawKey = rows[i][idIdx];
                // Rows too short to reach the chosen column map their key to an empty string.
                string translation = translationIdx < rows[i].Length ? rows[i][translationIdx] : string.Empty;
                if (rawKey == string.Empty)
                {
                    continue;
                }
                if (rawKey == "ID")
                {
                    Debug.LogErrorFormat("Multiple header columns detected, check file contents! Row: {0}", rawKey);
                    continue;
                }
                // The first value for a key wins; later duplicates are only logged.
                if (translations.ContainsKey(rawKey))
                {
                    Debug.LogErrorFormat("Duplicate entry: {0} : {1}", rawKey, translations[rawKey]);
                    continue;
                }
                translations.Add(rawKey, translation);
            }
        }

        /// <summary>
        /// Picks translationIdx and counts how many header cells are recognized.
        /// </summary>
        private void SetIndices(string[] headerRow, SystemLanguage deviceLanguage)
        {
            var headerCount = 0;
            for (int i = 0; i < headerRow.Length; i++)
            {
                // The ID column is the one column the check below expects beside the languages.
                if (headerRow[i] == "ID")
                {
                    headerCount++;
                    continue;
                }
                // The matching column counts once, even if the language is not in
                // availableLanguages.
                if (headerRow[i] == deviceLanguage.ToString())
                {
                    // Later columns are compared against the unified value.
                    if (unifyChineseLanguages)
                        deviceLanguage = UnifyChineseLanguageDesignations(deviceLanguage);

                    translationIdx = i;
                    headerCount++;
                    continue;
                }
                // For non-English languages, a column named with the unified Chinese name also
                // selects the column. For example, a ChineseSimplified device picks a "Chinese"
                // column. This runs whether or not unifyChineseLanguages is set.
                if (deviceLanguage != SystemLanguage.English)
                {
                    string lang = UnifyChineseLanguageDesignations(deviceLanguage).ToString();
                    if (headerRow[i] == lang)
                    {
                        translationIdx = i;
                        headerCount++;
                        continue;
                    }
                }
                for (int j = 0; j < availableLanguages.Count; j++)
                {
                    // Example: with header ID,English,French, a French device and expected
                    // [English, French], the count is 1 for ID, 2 for English here and 3 for
                    // French. Three equals 2+1, so no error is shown.
                    if (headerRow[i] == availableLanguages[j].ToString())
                    {
                        headerCount++;
                        break;
                    }
                }
            }
            // Every listed language column plus the ID column must match. With three available
            // languages, four matching columns are required.
            if (headerCount != availableLanguages.Count + 1)
            {
                var msg = $"Incorrect header columns detected, check file contents! Columns: {headerCount}/{availableLanguages.Count + 1} - Group: {stringsResourceFileName}.csv";
                Debug.LogError(msg);
                // Clearing the list leaves the parse running with the indices found so far.
                availableLanguages.Clear();
                var msgGo = new GameObject();
                msgGo.name = "Warning Message";
                var text = msgGo.AddComponent<UnityEngine.UI.Text>();
                text.text = msg;
                text.fontSize = 30;
                text.color = Color.red;
                text.alignment = TextAnchor.MiddleCenter;
                text.horizontalOverflow = HorizontalWrapMode.Overflow;
                text.verticalOverflow = VerticalWrapMode.Overflow;
                text.rectTransform.sizeDelta = Vector2.one * 1000;

                // The warning joins the first Canvas found. Otherwise an overlay canvas with
                // sorting order 10000 is created to draw above other canvases.
                Canvas canvas = FindObjectOfType<Canvas>();
                if (canvas == null)
                {
                    canvas = new GameObject().AddComponent<Canvas>();
                    canvas.name = "Warning Canvas";
                    canvas.renderMode = RenderMode.ScreenSpaceOverlay;
                    canvas.sortingOrder = 10000;

                    canvas.gameObject.AddComponent<UnityEngine.UI.GraphicRaycaster>();
                }

                msgGo.transform.SetParent(canvas.transform);
                // The text is centred on screen, then its anchored offset is reset to the parent's
                // anchor.
                text.rectTransform.position = new Vector3(Screen.width / 2f, Screen.height / 2f);
                text.rectTransform.anchoredPosition = Vector2.zero;
            }
        }

        private SystemLanguage UnifyChineseLanguageDesignations(SystemLanguage language)
        {
            // Only these three values are folded into Chinese; any other language is returned
            // unchanged.
            if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
            {
                language = SystemLanguage.Chinese;
            }

            return language;
        }

        private string FormatKey(string rawKey)
        {
            return rawKey.Trim().Replace(" ", "_");
        }

        public static bool CheckIfEnglish()
        {
            // Reads the device language only, ignoring languageOverride.
            return Application.systemLanguage == SystemLanguage.English;
        }

        public static bool CheckIfNotCapsLockText()
        {
            // LocalizeText uses this: listed languages get only their first letter raised. The
            // device language is checked, not the override.
            return Instance.capslockBlackList.Contains(Application.systemLanguage);
        }

        public List<SystemLanguage> CapslockBlackList => capslockBlackList;
    }


}
