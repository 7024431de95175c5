/*
 * Holds an ordered list of stage event steps that make up a special dialog. Copy builds a new list
 * from each step's own Copy, and MarkAllAsSpecial flags each step as coming from special dialog.
 */
using RenreDor.Encounters;
using RenreDor.Encounters.Dialog;
using System.Collections.Generic;
using UnityEngine;

namespace RenreDor.Encounters
{
    public class SpecialDialogData
    {
        [SerializeReference]
        public List<StageEventEncounterData> dialogSteps = new();

        public SpecialDialogData Copy()
        {
            SpecialDialogData newDialog = new();

            for (int i = 0; i < dialogSteps.Count; i++)
            {
                newDialog.dialogSteps.Add(dialogSteps[i].Copy());
            }

            return newDialog;
        }

        public void MarkAllAsSpecial()
        {
            for (int i = 0; i < dialogSteps.Count; i++)
            {
                dialogSteps[i].isFromSpecialDialog = true;
            }
        }

        /// <summary>
        /// Sets the special flag before forwarding validation to each step, so steps are flagged
        /// even if MarkAllAsSpecial was never called.
        /// </summary>
        public void OnWasValidated()
        {
            for (int i = 0; i < dialogSteps.Count; i++)
            {
                dialogSteps[i].isFromSpecialDialog = true;
                dialogSteps[i].OnWasValidated();
            }
        }
    }
}
