using System.Collections.Generic;
using LionStudios.Localization;
using UnityEngine;

namespace LionStudios.Suite.GDPR
{
    public class GDPRLocalization : MonoBehaviour
    {
        /// <summary>
        /// The languages the dialog offers, as Unity's device-language enum.
        /// </summary>
        public List<SystemLanguage> availableLanguages;

        /// <summary>
        /// Adds the dialog's texts (Resources/GDPR) to the Strings table.
        /// </summary>
        public void ParseStrings()
        {
            Strings.ParseStringsFile(availableLanguages, "GDPR");
        }
    }
}
