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

        private AstralEncounterData GenerateEncounterData()
        {
            var data = new AstralEncounterData();
            data.SetInternalName("Astral Encounter");
            // The leading bracket looks like a placeholder for localization keys; this text is
            // used as the key directly.
            data.dialogSet._dialogLocKey = "[Hello Friend. May smiles find you in the dark.";
            
            // Major and minor are each drawn uniformly from the whole list, so both can be the
            // same option and isMajor is never read. An empty list throws here.
            var major = rewardOptions[Random.Range(0, rewardOptions.Count)];
            var minor = rewardOptions[Random.Range(0, rewardOptions.Count)];
            
            var skip = DialogSet.DialogResponse.SkipResponse();
            skip._responseLocKey = "[Leave]";

            // The response order is major, minor, then the Leave option, which is always last.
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
