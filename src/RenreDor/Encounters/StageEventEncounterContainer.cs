/*
 * Stage event asset that hands out its stored StageEventEncounterData. GetData returns that same
 * instance rather than a copy, so changes made by callers stay on the asset.
 */
using UnityEngine;
using static UnityEngine.UI.Image;

namespace RenreDor.Encounters
{
    [CreateAssetMenu(fileName = "SE_Encounter", menuName = "Encounters/Stage Event", order = 4)]
    public class StageEventEncounterContainer : EncounterContainer
    {
        [SerializeField]
        private StageEventEncounterData encounterData = new StageEventEncounterData();

        public override EncounterData GetData()
        {
            return encounterData;
        }

        public override float GetWeight()
        {
            return encounterData.weight;
        }
    }
}
