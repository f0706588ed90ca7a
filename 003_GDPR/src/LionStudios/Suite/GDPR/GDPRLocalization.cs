using System.Collections.Generic;
using UnityEngine;

namespace LionStudios.Suite.GDPR
{
    public class GDPRLocalization : MonoBehaviour
    {
        /// <summary>
        /// The languages the dialog offers, as Unity's device-language enum.
        /// </summary>
        public List<SystemLanguage> availableLanguages;

        public void ParseStrings()
        {
        }
    }
}
