using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace LionStudios.Localization
{
    public class LocalizeText : MonoBehaviour
    {
        [SerializeField, Tooltip("This will be the keyword passed into the Strings class.")]
        string keyword;

        bool _Localized = false;

        void Start()
        {
            Localize();
        }

        public void Localize()
        {
            Text text = GetComponent<Text>();
            TMP_Text tmp = GetComponent<TMP_Text>();
            // Unity UI Text takes precedence; the TextMesh Pro component is filled only when this
            // object has no Text component.
            if (text != null)
            {
                // Languages on capslockBlackList get only their first letter raised; other
                // languages get the whole string upper-cased.
                // An empty text has no first letter: it stays empty.
                if (Strings.CheckIfNotCapsLockText() && Strings.Get(keyword).Length > 0)
                    text.text = char.ToUpper(Strings.Get(keyword)[0]) + Strings.Get(keyword).Substring(1);
                else
                    text.text = Strings.Get(keyword).ToUpper();
            }
            else if (tmp != null)
            {
                if (Strings.CheckIfNotCapsLockText() && Strings.Get(keyword).Length > 0)
                    tmp.text = char.ToUpper(Strings.Get(keyword)[0]) + Strings.Get(keyword).Substring(1);
                else
                    tmp.text = Strings.Get(keyword).ToUpper();
            }
        }
    }
}
