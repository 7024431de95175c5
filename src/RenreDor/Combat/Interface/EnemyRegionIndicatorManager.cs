/*
 * Instantiates EnemyRegionIndicator prefabs under this transform, turns each to a clock-hour
 * position and keys it by that hour. The dictionary lets one region be despawned by hour, or all
 * regions be despawned, shown or hidden together.
 */
using RenreDor.Combat.Enemies;
using RenreDor.Geometry;
using System.Collections.Generic;
using UnityEngine;

namespace RenreDor.Combat.Interface
{
    public class EnemyRegionIndicatorManager : MonoBehaviour
    {
        [SerializeField] private EnemyRegionIndicator prefabIndicatorReference;
        /// <summary>
        /// At most one region per clock hour; the key is the hour passed to SpawnIndicator.
        /// </summary>
        private Dictionary<int, EnemyRegionIndicator> spawnedRegions = new Dictionary<int, EnemyRegionIndicator>();

        public EnemyRegionIndicator SpawnIndicator(int indicatorCenterHours, int sectorWidth, HashSet<Rotation> sectors, int enemySectorOffset, Enemy spawningEnemy = null)
        {
            EnemyRegionIndicator indicator = Instantiate(prefabIndicatorReference, transform, false);
            // The bool passed is whether the center hour is 6 or less.
            indicator.Spawn(sectorWidth, sectors, enemySectorOffset, indicatorCenterHours <= 6, spawningEnemy);
            // Each hour is 30° clockwise, so hour 3 gives -90° and hour 12 gives -360°, the same
            // as 0°.
            indicator.transform.eulerAngles = new Vector3(0f, 0f, -30f * indicatorCenterHours);
            // Add throws if the hour is already taken, after the new indicator has been
            // instantiated.
            spawnedRegions.Add(indicatorCenterHours, indicator);

            // During the first-turn tutorial new regions start hidden.
            if (CombatManager.Instance != null && CombatManager.Instance.FirstTurnTutorial())
            {
                indicator.ShowEnemyRegion(false);
            }

            return indicator;
        }

        public void DespawnIndicator(int indicatorCenterHours)
        {
            if (spawnedRegions.TryGetValue(indicatorCenterHours, out var indicator))
            {
                // Removed before Despawn so the map never holds a despawned region.
                spawnedRegions.Remove(indicatorCenterHours);
                indicator.Despawn();
            }
        }

        public void DespawnAllIndicators()
        {
            foreach(EnemyRegionIndicator regionIndicator in spawnedRegions.Values)
            {
                regionIndicator.Despawn();
            }
            // Cleared after the loop because changing the dictionary while enumerating it would
            // throw.
            spawnedRegions.Clear();
        }

        public void ShowEnemyRegions(bool show = true)
        {
            foreach (EnemyRegionIndicator regionIndicator in spawnedRegions.Values)
            {
                regionIndicator.ShowEnemyRegion(show);
            }
        }
    }
}
