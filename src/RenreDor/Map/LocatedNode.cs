/*
 * Pairs a map node with its world position, encounter type and floor number, and fills
 * encounterInfo by asking the encounter set manager for an encounter matching that type, floor and
 * act. The graph link is kept out of ES3 saving, while the other fields are saved.
 */
using UnityEngine;

namespace RenreDor.Map
{
    [System.Serializable]
    public class LocatedNode
    {
        [ES3NonSerializable] public MapNode node;
        [ES3Serializable] public Vector3 position;
        [ES3Serializable] public EncounterType encounterType;
        [ES3Serializable] private int floorNum;
        [ES3Serializable] public EncounterInfo encounterInfo;

        public LocatedNode(MapNode node, Vector3 position, EncounterType encounterType, int floorNum)
        {
            this.node = node;
            this.position = position;
            this.encounterType = encounterType;
            this.floorNum = floorNum;
        }

        /// <summary>
        /// Uses the act currently held by the card reward manager's current act setting.
        /// </summary>
        public void DetermineEncounter()
        {
            DetermineEncounter(GameState.CardSetManager.Instance.cardRewardManager.currentAct);
        }

        public void DetermineEncounter(Shared.Act act)
        {
            encounterInfo = GameState.EncounterSetManager.Instance.GetEncounterInfo(encounterType, floorNum, act);
        }
    }
}
