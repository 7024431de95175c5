/*
 * Fills a two-part locked-deck message: a fixed header, and a body chosen by whether the
 * character's class is unlocked and by the deck number.
 */
using RenreDor.Shared;
using I2.Loc;
using TMPro;
using UnityEngine;

public class DeckLockedMessage : MonoBehaviour
{
    [SerializeField]
    private TMP_Text headerTMP;

    [SerializeField]
    private TMP_Text bodyTMP;

    public void SetHeaderText(string text)
    {
        headerTMP.text = text;
    }

    public void SetBodyText(string text)
    {
        bodyTMP.text = text;
    }

    public void UpdateTextFromDeckNumberAndCharacter(PlayerClass.PlayerClassType playerType, int deckNumber)
    {
        // The label is shrunk to 60 percent and followed by a newline, so the locked notice sits
        // on its own line below it.
        string text = "<size=60%>" + ScriptLocalization.UI_MainMenu_StartingDeck.StartingDeckLabel + "</size>\n" + ScriptLocalization.UI_AscensionSelect.OptionLocked;
        SetHeaderText(text);
        // A locked character takes precedence over the deck number, and deck numbers other than 1
        // or 2 leave the body text unchanged.
        if (!SaveUtility.metaProgressionData.UnlockedClasses.Contains(new PlayerClass(playerType)))
        {
            SetBodyText(ScriptLocalization.UI_MainMenu_StartingDeck.CharacterNotUnlocked);
            return;
        }
        switch (deckNumber)
        {
        case 1:
            SetBodyText(ScriptLocalization.UI_MainMenu_StartingDeck.ReachMastery);
            break;
        case 2:
            SetBodyText(ScriptLocalization.UI_MainMenu_StartingDeck.FinalBoss);
            break;
        }
    }
}
