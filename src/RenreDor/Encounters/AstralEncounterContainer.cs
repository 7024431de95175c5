/*
 * Builds a new astral encounter on each request: a dialog that offers one major reward option, one
 * minor reward option and a leave response, drawn from the option list set in the inspector. The
 * selection weight is read straight from the asset.
 */
using System.Collections.Generic;
using RenreDor.Encounters.Dialog;
using UnityEngine;

namespace RenreDor.Encounters
{
    [CreateAssetMenu(fileName = "AE_Encounter", menuName = "Encounters/Astral", order = 4)]
    public class AstralEncounterContainer : EncounterContainer
    {
        [SerializeField]
        private List<AstralOption> rewardOptions = new();
        [SerializeField]
        private float weight = 1;
        
        public override EncounterData GetData()
        {
            return GenerateEncounterData();
        }

        /// <summary>
        /// A new data object is made on each call, so every request gets its own random draw.
        /// </summary>
        private AstralEncounterData GenerateEncounterData()
        {
            var data = new AstralEncounterData();
            data.SetInternalName("Astral Encounter");
            data.dialogSet._dialogLocKey = "[Hello Friend. May smiles find you in the dark.";
            
            // Major is drawn uniformly from the options flagged isMajor and minor from the rest;
            // if either group is empty the whole list is used. An empty list throws here.
            var majors = rewardOptions.FindAll(o => o.isMajor);
            var minors = rewardOptions.FindAll(o => !o.isMajor);
            if (majors.Count == 0) majors = rewardOptions;
            if (minors.Count == 0) minors = rewardOptions;
            // Int Random.Range excludes its upper bound, so the index stays in 0..Count-1. When
            // both groups fall back to the whole list, major and minor can be the same option.
            var major = majors[Random.Range(0, majors.Count)];
            var minor = minors[Random.Range(0, minors.Count)];
            
            var skip = DialogSet.DialogResponse.SkipResponse();
            skip._responseLocKey = "[Leave]";

            // Response order is fixed: the major option first, then the minor option, then leave.
            data.dialogSet.responseOptions.Add(major.dialogResponse);
            data.dialogSet.responseOptions.Add(minor.dialogResponse);
            data.dialogSet.responseOptions.Add(skip);
            
            return data;
        }

        public override float GetWeight() => weight;

        [System.Serializable]
        public class AstralOption
        {
            public bool isMajor = false;
            public DialogSet.DialogResponse dialogResponse = new();
        }
    }
}
