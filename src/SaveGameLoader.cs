/*
 * Resumes a saved run when the scene starts, and keeps meta-progression run counters. Start stops
 * early when no SceneLoader instance exists. Otherwise AsyncLoading registers the global UI
 * layout, loads the current run from SaveUtility, loads that act's background, notifies
 * CombatManager, then branches on the run's save point. The static IncrementRunCount overloads
 * update SaveUtility's meta-progression data and save it.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.Combat;
using RenreDor.Encounters;
using RenreDor.Environments;
using RenreDor.GameState;
using RenreDor.SceneManagement;
using RenreDor.Shared;
using UnityEngine;
using PlayerClass = RenreDor.Shared.PlayerClass;

public class SaveGameLoader : MonoBehaviour
{
	public static SaveGameLoader Instance;
    public ControllerUIInputManager.ControllerUILayout globalUIlayout;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
	    // Without a SceneLoader the saved-run restore is skipped entirely, so none of the managers
	    // used in AsyncLoading are touched.
	    if (SceneLoader.Instance == null)
		{
			return;
		}
	    // Forget starts the UniTask without awaiting it, so Start returns at once and loading
	    // carries on over later frames.
	    AsyncLoading().Forget();
    }

    private async UniTask AsyncLoading()
    {
	    ControllerUIInputManager.Instance.AddUILayout(globalUIlayout, true);
	    SaveUtility.RunData currentRun = await SaveUtility.LoadCurrentRun();
	    BackgroundLoader.Instance.LoadBackgroundByAct(currentRun.currentAct, false);
	    CombatManager.Instance.OnSceneFullyLoaded();
	    switch (currentRun.runSavePoint)
		{
			case SaveUtility.RunData.RunSavePoint.EncounterEnd:
				AudioManager.SetMusicState(AudioManager.MusicState.NonCombat);
				// The second argument makes the delay use unscaled time, so it still elapses while
				// the time scale is zero.
				await UniTask.WaitForSeconds(1.5f, true);
				CombatManager.Instance.ShowMap(true);
				break;
			case SaveUtility.RunData.RunSavePoint.EncounterStart:
				AudioManager.SetMusicState(AudioManager.MusicState.NonCombat);
				if (currentRun.currentEncounter is StageEventEncounterData)
				{
					await UniTask.WaitForSeconds(1f, true);
				}
				else
				{
					await UniTask.WaitForSeconds(1f, true);
				}
				StartCoroutine(EncounterSetManager.Instance.LoadEncounter(currentRun.currentEncounter, true, false));
				break;
			case SaveUtility.RunData.RunSavePoint.GameStart:
				// A new run is started with the saved total run count from meta-progression data.
				CombatManager.Instance.GameStart(SaveUtility.metaProgressionData.totalRunCount).Forget();
				break;
		}
	}

	public static void IncrementRunCount()
	{
		// Uses the class that SaveUtility holds for the current run.
		IncrementRunCount(SaveUtility.currentPlayerClass);
	}

	public static void IncrementRunCount(PlayerClass playerClass)
	{
		// The total goes up on every call, even when the class type is unrecognised. For example,
		// a Burn run adds one to both totalRunCount and totalRunCount_TarkThul, and then both are
		// saved.
		SaveUtility.metaProgressionData.totalRunCount++;
		switch (playerClass.playerType)
		{
			case PlayerClass.PlayerClassType.Persist:
				SaveUtility.metaProgressionData.totalRunCount_Feldryn++;
				break;
			case PlayerClass.PlayerClassType.Glass:
				SaveUtility.metaProgressionData.totalRunCount_Aladara++;
				break;
			case PlayerClass.PlayerClassType.Burn:
				SaveUtility.metaProgressionData.totalRunCount_TarkThul++;
				break;
			default:
				Debug.LogWarning("Player class not known!");
				break;
		}
		SaveUtility.SaveMetaprogressionData();
	}
}
