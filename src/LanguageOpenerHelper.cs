/*
 * Opens the language selection popup through its static Show method.
 */
using UnityEngine;

public class LanguageOpenerHelper : MonoBehaviour
{
    public void OpenLangSelect()
    {
        LanguageOptionsPopup.Show();
    }
}
