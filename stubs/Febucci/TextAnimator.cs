// Stand-in for Febucci.UI (Text Animator): the text animator and typewriter components the project
// touches. Written from the project's callers. Text is shown at once on the TMP text component beside
// the animator; there is no per-letter animation or typing delay.
using TMPro;
using UnityEngine;

namespace Febucci.UI.Core
{
    public struct CharacterData
    {
        public float passedTime;
        public bool isVisible;
    }

    public class TAnimCore : MonoBehaviour
    {
        public string textFull { get; private set; } = "";
        public CharacterData[] Characters { get; private set; } = new CharacterData[0];

        public void SetText(string text)
        {
            textFull = text ?? "";
            Characters = new CharacterData[textFull.Length];
            for (int i = 0; i < Characters.Length; i++)
            {
                Characters[i].isVisible = true;
            }
            TMP_Text tmp = GetComponent<TMP_Text>();
            if (tmp != null)
            {
                tmp.text = textFull;
            }
        }
    }

    public class TypewriterCore : MonoBehaviour
    {
        public bool useTypeWriter = true;
    }
}

namespace Febucci.UI
{
    public class TextAnimator_TMP : Core.TAnimCore
    {
    }

    public class TypewriterByCharacter : Core.TypewriterCore
    {
    }
}
