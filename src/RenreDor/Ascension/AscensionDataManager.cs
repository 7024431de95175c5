using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using UnityEngine;

namespace RenreDor.Ascension
{
    /// <summary>
    /// Scene singleton; every static entry point quietly does nothing or returns null until Awake
    /// has run.
    /// </summary>
    public class AscensionDataManager : MonoBehaviour
    {
        private static AscensionDataManager Instance;
        [SerializeField] private AscensionDatasetDefinition ascensionDatasetDefinition;
        [SerializeField] private Sprite defaultAscensionIcon;
        public AscensionData ascensionData = new AscensionData();
        // Placeholder scalar value for bonus xp
        public const int BONUS_XP_PER_ECLIPSE_LEVEL = 10;

        public void Awake()
        {
            Instance = this;
        }
        
        // Used to retrieve our global data
        public static AscensionDatasetDefinition GetReferenceDataset()
        {
            if (Instance == null) return null;
            return Instance.ascensionDatasetDefinition;
        }

        /// <summary>
        /// Example: level 0 gives 10 and level 2 gives 30, because the level is treated as
        /// zero-based.
        /// </summary>
        public static int BonusXPPercentageFromEclipseLevel(int level)
        {
            return BONUS_XP_PER_ECLIPSE_LEVEL * (level + 1);
        }

        public static AscensionData GetData()
        {
            if (Instance == null) return null;

            return Instance.ascensionData;
        }
        
        // Used for saving
        public static AscensionData GetPackedData()
        {
            if (Instance == null) return null;

            Instance.ascensionData.PackToSaveData();
            return Instance.ascensionData;
        }

        // Used to set our current ascension data
        public static void SetData(AscensionData data)
        {
            if (Instance == null) return;

            Instance.ascensionData = data;

            if (Instance.ascensionData == null)
            {
                Instance.ascensionData = new AscensionData();
            }
            
            // Unpacks our data (Opposite of pack) on our current ascension data
            Instance.ascensionData.UnpackFromSaveData();
        }

        public static Sprite GetDefaultIcon()
        {
            if (Instance == null) return null;
            return Instance.defaultAscensionIcon;
        }

        public static void OnRunStart(SaveUtility.RunData runData)
        {
            if (Instance == null) return;
            // All OnRunStart calls finish before any OnRunStart_Late, so late options see cards
            // added by the early ones. These hooks are async void and are not awaited.
            Instance.ascensionData.currentAscensionOptions.ForEach(option => option.OnRunStart(runData));
            Instance.ascensionData.currentAscensionOptions.ForEach(option => option.OnRunStart_Late(runData));
            if (Instance.ascensionData.currentAscensionOptions.Count > 0)
                SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Start_Eclipse);
        }

        // This exposes a dangerous way to set the data, be mindful of how this is being used
        public static void ForceSetCurrentData(List<AscensionOption> newOptions)
        {
            if (Instance == null) return;
            Instance.ascensionData.currentAscensionOptions = newOptions;
        }

        public static async UniTask OnCombatStart(bool isVariantCombat = false)
        {
            if (Instance == null) return;


            // Options run one after another, each awaited, in selection order.
            foreach (var option in Instance.ascensionData.currentAscensionOptions)
            {
                await option.OnCombatStart(isVariantCombat);
            }
        }
        
        public static void OnEnemyLoaded(Enemy enemy)
        {
            if (Instance == null) return;
            Instance.ascensionData.currentAscensionOptions.ForEach(option => option.OnEnemyLoaded(enemy));
        }


        public static async UniTask OnBossDefeated()
        {
            if (Instance == null) return;
            
            foreach (var option in Instance.ascensionData.currentAscensionOptions)
            {
                await option.OnBossDefeated();
            }
        }

        // Dev helper function to add a single ascension  
        public static void AddAscensionByKey_MidRun(AscensionOption.AscensionKey key)
        {
            AscensionDatasetDefinition dataset = GetReferenceDataset();
            if (dataset == null)
            {
                Debug.LogError("ERROR: Ascension data manager missing/null!");
                return;
            }
            // We just use the function directly as we want to retrieve the exact raw value instead of the filtered one
            var option = dataset.GetAscensionOptions_Unsafe().Find(option => option.key == key);
            if (option == null)
            {
                Debug.LogWarning("Ascension not found or configured for specified key");
                return;
            }
            // We use our GetData to get the current data (not the packaged one to save data)
            var data = GetData();
            // Only the live list changes; HasAscensionKey won't report the new key until the data
            // is packed.
            data.currentAscensionOptions.Add(option);
            Debug.Log($"Added AscensionOption of name {option.GetTitleLoc()}");
        }
    }

}
