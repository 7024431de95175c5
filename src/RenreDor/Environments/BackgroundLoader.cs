/*
 * Swaps the environment prefab for each background type and resets the world ambience audio.
 * LoadBackground destroys the previous background and instantiates the mapped prefab at the
 * origin. It then gives the prefab the environment camera, fires OnBackgroundLoaded and resets map
 * scroll. Over the next two frames it stops ambience, switches the audio world and restarts
 * ambience. LoadBackgroundByAct maps act depth to a type.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.Map;
using RenreDor.Rendering;
using RenreDor.Shared;
using I2.Loc;
using Sirenix.OdinInspector;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Events;

namespace RenreDor.Environments
{
    public class BackgroundLoader : SerializedMonoBehaviour
	{
		/// <summary>
		/// Set in Awake; whichever loader wakes last owns it.
		/// </summary>
		public static BackgroundLoader Instance;
        /// <summary>
        /// A missing key makes the indexer throw after the old background is already destroyed and
        /// the type already changed.
        /// </summary>
        [SerializeField] Dictionary<BackgroundType, BackgroundVisuals> Backgrounds = new Dictionary<BackgroundType, BackgroundVisuals>();
        public UnityEvent OnBackgroundLoaded = new UnityEvent();

        private void Awake()
        {
            Instance = this;
        }

        private BackgroundVisuals currentBackground;
        private BackgroundType currentBackgroundType;
        public async UniTask LoadBackground(BackgroundType backgroundType, bool transitionAnimation = false)
		{
            // The fade is not awaited, so loading runs while it plays.
            if (transitionAnimation)
                BasicTransitionManager.Instance.StartFade(true).Forget();
            
			if (currentBackground != null)
			{
				// Unity defers Destroy to the end of the frame, so the old and new backgrounds
				// coexist until then.
				Destroy(currentBackground.gameObject);
                currentBackground = null;
            }

            currentBackgroundType = backgroundType;
            currentBackground = Instantiate(Backgrounds[backgroundType], Vector3.zero, Quaternion.identity);
            currentBackground.mainCamera = CameraRig.Instance.enviromentCamera;
			OnBackgroundLoaded.Invoke();
			
			OnAfterBackgroundLoaded();

            AudioManager.Trigger(AudioTrigger.TriggerType.Ambience_Stop, false);
            await UniTask.NextFrame();
            AudioManager.SetWorld(backgroundType);

            await UniTask.NextFrame();
            AudioManager.Trigger(AudioTrigger.TriggerType.Ambience_Start, false);

            // Requested on every CrystalWorld load, not only the first.
            if (backgroundType == BackgroundType.CrystalWorld)
	            SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Arrive_Dunes, true);
        }

        private void OnAfterBackgroundLoaded()
        {
	        MapGenerator.ResetMapScroll();
        }

        public void LoadBackgroundByAct(Act act, bool transitionAnimation = false)
        {
	        // For example, depth 2 gives RuinedWorld, and so does any depth outside 0–3.
	        // FinalBossZone is never chosen. Loads are fire-and-forget, so this returns before the
	        // audio steps finish.
	        switch (act.actDepth)
	        {
		        case 0:
			        LoadBackground(BackgroundType.CrystalWorld, transitionAnimation).Forget();
			        break;
		        case 1:
			        LoadBackground(BackgroundType.LavaWorld, transitionAnimation).Forget();
			        break;
		        case 2:
			        LoadBackground(BackgroundType.RuinedWorld, transitionAnimation).Forget();
			        break;
		        case 3:
			        LoadBackground(BackgroundType.AstralPlane, transitionAnimation).Forget();
			        break;
		        default:
			        LoadBackground(BackgroundType.RuinedWorld, transitionAnimation).Forget();
			        break;
	        }
        }

        public string GetLocalization()
        {
            // Unmapped types return the literal "LOC ERROR".
            return currentBackgroundType switch
            {
                BackgroundType.CrystalWorld => ScriptLocalization.UI_World_Crystal.Name,
                BackgroundType.LavaWorld => ScriptLocalization.UI_World_Lava.Name,
                BackgroundType.RuinedWorld => ScriptLocalization.UI_World_Ruined.Name,
                BackgroundType.AstralPlane => ScriptLocalization.UI_World_Astral.Name,
                BackgroundType.FinalBossZone => ScriptLocalization.UI_World_FinalBoss.Name,
                _ => "LOC ERROR"
            };
        }

        /// <summary>
        /// Before any load, this is the enum's default value.
        /// </summary>
        public BackgroundType GetCurrentBackgroundType()
        {
            return currentBackgroundType;
        }
    }
}
