/*
 * Asset holding an ordered list of mastery unlock levels, each naming the cards, characters,
 * starting deck numbers and items it unlocks, editable through Odin's serialized ScriptableObject
 * base.
 */
using System.Collections.Generic;
using RenreDor.Items;
using RenreDor.Sigils.Definitions;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "MasteryDefinitionFile", menuName = "Mastery/MasteryDefinition", order = 8)]
public class MasteryDefinition : SerializedScriptableObject
{
    [System.Serializable]
    public class UnlockContents
    {
        public List<SigilDefinition.SigilReference> cards = new();
        public List<SigilArchetype> characters = new();
        public List<int> startingDecks = new();
        public List<ItemKey> items = new();
    }

    [System.Serializable]
    public struct UnlockLevel
    {
        public UnlockContents contentsToUnlock;
    }

    public List<UnlockLevel> unlockLevels;
}
