/*
 * Data for a stage event encounter: a dialog set, flags for astral, loading and special-dialog
 * handling, an optional delay before continuing, a visual type, and a completion event. Copy
 * duplicates it.
 */
using RenreDor.Encounters.Dialog;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Events;

namespace RenreDor.Encounters
{
    public class StageEventEncounterData : EncounterData
    {
        public DialogSet dialogSet = new DialogSet();

        public bool isFromSpecialDialog = false;

        public bool isAstral = false;
        public bool loadAstralManInPlace = false;

        public bool isNonLoading = false;

        public bool delayContinuation = false;
        public float delayAmount = 1;

        public StageEventEncounterDataVisuals visuals = new StageEventEncounterDataVisuals()
        {
            visualType = EncounterEventRouter.EncounterVisualType.None,
        };

        [HideInInspector]
        public UnityEvent OnComplete = new UnityEvent();

        /// <summary>
        /// Gives the result a new DialogSet and a new response list, but the list's entries and
        /// sourceInfo are carried over as they stand. Fields not listed, such as weight, take the
        /// new object's initial values, and OnComplete is a fresh event, so listeners are not
        /// copied.
        /// </summary>
        public StageEventEncounterData Copy() 
        {
            return new StageEventEncounterData
            {
                dialogSet = new DialogSet
                {
                    _dialogLocKey = dialogSet._dialogLocKey,
                    useTypewritter = dialogSet.useTypewritter,
                    responseOptions = dialogSet.responseOptions == null ? new List<DialogSet.DialogResponse>() : new List<DialogSet.DialogResponse>(dialogSet.responseOptions),
                    sourceInfo = dialogSet.sourceInfo
                },
                visuals = visuals,
                isFromSpecialDialog = isFromSpecialDialog,
                isAstral = isAstral,
                loadAstralManInPlace = loadAstralManInPlace,
                isNonLoading = isNonLoading,
                delayContinuation = delayContinuation,
                delayAmount = delayAmount,
                sourceInfo = sourceInfo
            };
        }

        /// <summary>
        /// A struct, so the visuals assignment in Copy copies the value rather than sharing it.
        /// </summary>
        public struct StageEventEncounterDataVisuals
        {
            public EncounterEventRouter.EncounterVisualType visualType;
        }
    }
}
