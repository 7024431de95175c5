// The run's managers, in the menu scene (a new run is created there) and in the combat scene: map generation,
// cards and card rewards, encounters, enemies, items, ascension and mastery, each with its dataset.
using RenreDor.Ascension;
using RenreDor.GameState;
using RenreDor.Items;
using RenreDor.Map;
using UnityEngine;
using static Example.Assets;
using static Example.SceneBuilder;

namespace Example
{
    public static class RunManagers
    {
        public static GameObject Build()
        {
            GameObject root = Root("RunManagers");
            Configure(Child<MapGenerator>(root));
            Configure(Child<CardRewardManager>(root));
            Configure(Child<CardSetManager>(root));
            Configure(Child<EncounterSetManager>(root));
            Configure(Child<EnemySetManager>(root));
            Configure(Child<ItemDataManager>(root));
            Configure(Child<AscensionDataManager>(root));
            Configure(Child<MasteryManager>(root));
            return root;
        }
    }
}
