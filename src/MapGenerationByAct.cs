/*
 * Asset mapping each act number key to a premade map generation definition.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "MapGenerationByAct", menuName = "Encounters/MapGenerationByAct", order = 11)]
public class MapGenerationByAct : SerializedScriptableObject
{
    public Dictionary<int, PremadeMapGenerationDefinition> definitionsByAct;
}
