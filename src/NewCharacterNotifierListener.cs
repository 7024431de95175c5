/*
 * After bootstrapping, shows or hides one object depending on whether a new character was unlocked
 * last game.
 */
using RenreDor.SceneManagement;
using Unity.VisualScripting;
using UnityEngine;

public class NewCharacterNotifierListener : MonoBehaviour
{
    [SerializeField]
    private GameObject objectToEnable;

    [SerializeField]
    private bool enableIfNewCharacter = true;

    private void Start()
    {
        if (!SceneLoader.bootstrappingComplete)
        {
            return;
        }
        bool showObject = SaveUtility.metaProgressionData.newCharacterUnlockedLastGame;
        // With enableIfNewCharacter off, the flag is inverted, so the object shows only when no
        // new character was unlocked.
        if (!enableIfNewCharacter)
        {
            showObject = !showObject;
        }
        if (objectToEnable != null && !objectToEnable.IsDestroyed())
        {
            objectToEnable.SetActive(showObject);
        }
    }
}
