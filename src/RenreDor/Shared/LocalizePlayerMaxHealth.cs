/*
 * At Start, writes the starting max health of either the inspector-set class or the save's current
 * class into the TextMeshProUGUI on the same GameObject; later changes are not picked up.
 */
using I2.Loc;
using TMPro;
using UnityEngine;

namespace RenreDor.Shared
{
    public class LocalizePlayerMaxHealth : MonoBehaviour
    {
        public PlayerClass targetClass;
        public bool useCurrentClass;

        private void Start()
        {
            if (!useCurrentClass)
            {
                GetComponent<TextMeshProUGUI>().text = targetClass.GetStartingMaxHealth().ToString();
            }
            else
            {
                GetComponent<TextMeshProUGUI>().text = SaveUtility.currentPlayerClass.GetStartingMaxHealth().ToString();
            }
        }
    }
}
