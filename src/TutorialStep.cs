/*
 * Describes one scripted tutorial step: which sigil must be played, whether rotation is forced, an
 * optional sigil to put into the hand and an optional non-blocking toast. SigilCanBePlayed checks
 * the step against the combat and selection managers. With forced rotation it also records the
 * first rotation that has no valid pose, which GetInvalidRotation returns.
 */
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using UnityEngine;

/* TutorialStep definition
    Requirements to begin rendering the step's UI
    Requirements to allow SigilSelections
        Necessary board configuration
        Injected dependency allows a Sigil to be created
            (example: Blue Mole tutorial doesn't have a Blue Mole in hand)
        Necessary Sigil in-hand, with valid poses from the current board, to select


*/

[System.Serializable]
public class TutorialStep
{
    [SerializeField]
    public string mustPlaySigil_InternalName;
    [SerializeField]
    public bool forceRotation;
    [SerializeField]
    public bool mustHaveRunesInRegion;
    [SerializeField]
    public bool createThisSigilIfNotOnBoard = false;
    [SerializeField]
    public SigilDefinition.SigilReference sigilToCreate;
    [SerializeField]
    public string mustBeOnBoard_InternalName;
    [SerializeField]
    public bool hasTutorialMessage = false;
    [SerializeField]
    public TutorialNonBlockingToast.NonBlockingTutorialMessage tutorialMessage;
    public enum ControlRequirement { Always, MouseKeyboardOnly, GamepadOnly }
    public ControlRequirement controlRequirement = ControlRequirement.Always;
    public enum ToastTrigger {SigilHover, SigilPlaced, SigilNextUp}
    [SerializeField]
    public ToastTrigger tutorialShowTrigger = ToastTrigger.SigilHover;
    [SerializeField]
    public ToastTrigger tutorialHideTrigger = ToastTrigger.SigilPlaced;


    /// <summary>
    /// Holds the first failing rotation from the last forced-rotation check and keeps its old value
    /// when a check finds none.
    /// </summary>
    private Rotation invalidRotation = Rotation.Twelve;

    /// <summary>
    /// Sets only the sigil name and rotation flag; every other field keeps its default.
    /// </summary>
    public TutorialStep(string name, bool forceRotation = false)
    {
        mustPlaySigil_InternalName = name;
        this.forceRotation = forceRotation;
    }

    public bool HasTutorialMessage() {
        return hasTutorialMessage;
    }

    public bool SigilCanBePlayed()
    {
        bool valid = SigilCanBePlayed_Evaluation();
        // OnSigilPlayFailure runs on every false result before the value is returned.
        if (!valid) { OnSigilPlayFailure(); }
        return valid;
    }

    public bool MustBeOnBoardOnBoard()
    {
        if(CombatManager.Instance == null)
        {
            return false;
        }

        // Matches by internal name against the main board; an empty board gives false.
        foreach(SigilDefinition sigil in CombatManager.Instance.GetMainBoard_DoNotModify())
        {
            if(sigil._internalName == mustBeOnBoard_InternalName)
            {
                return true;
            }
        }
        return false;
    }

    public void CreateSigil()
    {
        if (createThisSigilIfNotOnBoard)
        {
            CombatManager.Instance.ForceAddCardToHand_Subtle(sigilToCreate);
        }
    }

    public void OnSigilPlayFailure()
    {
        if (CombatManager.Instance == null)
        {
            return;
        }
    }

    public bool SigilCanBePlayed_Evaluation()
    {
        if (SelectionManager.Instance == null || CombatManager.Instance == null) { return false; }


        // When creation is on and the required sigil is not on the board, the sigil is added to
        // the hand and the step passes without checking the card.
        if (createThisSigilIfNotOnBoard && !MustBeOnBoardOnBoard())
        {
            CreateSigil();
            return true;
        }

        // Only a card that is not currently selected counts.
        var activeCard = SelectionManager.Instance.TryGetNonSelectedCardFromInternalName(mustPlaySigil_InternalName);
        if (activeCard == null)
        {
            return false;
        }

        if (!forceRotation)
        {
            return activeCard.sigil.HasAnyValidPoses(CombatManager.Instance.GetMainBoard_DoNotModify(), true, null, mustHaveRunesInRegion);
        }
        else
        {
            bool valid = false;
            bool invalidFound = false;
            // Each rotation is tested alone, in the order AllRotations yields them.
            foreach (Rotation rotation in Rotation.AllRotations())
            {
                if (activeCard.sigil.HasAnyValidPoses(CombatManager.Instance.GetMainBoard_DoNotModify(), true, new System.Collections.Generic.List<Rotation>() { rotation }, mustHaveRunesInRegion))
                {
                    valid = true;
                }
                else if (!invalidFound)
                {
                    invalidRotation = rotation;
                    invalidFound = true;
                }
            }
            // True only if the sigil fits in some rotation but not in every one; for example,
            // fitting in all rotations gives false.
            return valid && invalidFound;
        }
    }

    public Rotation GetInvalidRotation()
    {
        return invalidRotation;
    }
}
