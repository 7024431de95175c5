/*
 * Maps each enemy intent parameter to its indicator object; Odin serializes the dictionary.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using Sirenix.OdinInspector;
using UnityEngine;

public class EnemyIntentIndicator_MAP : SerializedMonoBehaviour
{
    public Dictionary<Enemy.IntentParameter, GameObject> intentObjectMap_DO_NOT_MODIFY;
}
