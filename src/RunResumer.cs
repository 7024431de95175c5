/*
 * Builds a playable run from a stored summary. It abandons any current run, creates a new one with
 * the summary's class, and restores the card set (if it loads) and the items. It then places the
 * map one node before the end of the act 2 map, sets night 41 and the encounter-end save point,
 * saves, awaits the transition FadeIn and loads the combat scene.
 */
using RenreDor.SceneManagement;
using Cysharp.Threading.Tasks;
using UnityEngine;
using System.Linq;

public class RunResumer : MonoBehaviour
{
    public async UniTask ResumeRunFromSummary(RunSummary runSummary)
    {
        // Abandon the current run if one exists
        if (SaveUtility.HasCurrentRun())
        {
            SaveUtility.SaveAbandonedRunFromRunData(await SaveUtility.GetCurrentRunData());
        }

        // Start a new run using the old run's player class
        await SaveUtility.CreateNewRun(runSummary.playerClass);

        SaveUtility.RunData runData = await SaveUtility.GetCurrentRunData();

        // If the card set fails to load, the new run keeps the card set it was created with.
        var cardSetResult = SaveUtility.TryLoadRunCardSet(new SaveUtility.RunHistorySummary { summary = runSummary }, out var cachedSet);

        // Load cards and items
        if (cardSetResult == RunSummary.CardSetResult.Success)
            runData.cardSet = cachedSet.runCardSet;
        runData.items = new RenreDor.Items.ItemSet { items = runSummary.items };

        // This run begins near the end of Act 2
        runData.currentAct = new RenreDor.Shared.Act(2);
        // Map data is stored packed, so it is unpacked, edited and packed back into the same slot.
        var mapData = runData.packedMapDataByAct[2].Unpack();
        var second = mapData.locatedNodes.First();
        var node = second.Key;
        // Follows the first next node until reaching a node with none, then steps back one; in a
        // chain A→B→C the selected node is B. This needs the final node to have at least one
        // previous node.
        while (node.nextNodes.Count > 0)
            node = node.nextNodes[0];
        node = node.previousNodes[0];
        mapData.lastSelecetedMapNode = node;
        runData.packedMapDataByAct[2] = RenreDor.Map.MapGenerator.MapData.PackedData.Pack(mapData);


       // The night counter is set to 41 and the save point to the end of an encounter.
       runData.nightNumber = 41;
        runData.runSavePoint = SaveUtility.RunData.RunSavePoint.EncounterEnd;
        SaveUtility.SaveData(runData);

        await BasicTransitionManager.Instance.FadeIn();
        ScreenShakeManager.StopAllShake();
        SceneLoader.Instance.LoadCombatScene();
    }
}
