/*
 * At Start, shows the current save's player class name in this GameObject's TextMeshProUGUI.
 */
using I2.Loc;
using TMPro;
using UnityEngine;

namespace RenreDor.Shared
{
    public class LocalizePlayerName : MonoBehaviour
    {
        private void Start()
        {
            GetComponent<TextMeshProUGUI>().text = SaveUtility.currentPlayerClass.LocalizeName();
        }
    }
}
