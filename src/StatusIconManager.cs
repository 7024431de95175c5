using RenreDor.Combat;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Provides the correct StatusIconSpriteData for a given Status Effect by mapping them.
/// </summary>
public class StatusIconManager : MonoBehaviour
{
    /// <summary>
    /// A list of KVP structs that enable the Status Icon Manager to map a status effect directly to an icon.
    /// </summary>
    public List<StatusIconSpriteKVP> spriteInfo = new List<StatusIconSpriteKVP>();

    /// <summary>
    /// A singleton to reference when accessing the manager's elements.
    /// </summary>
    public static StatusIconManager Instance;

    /// <summary>
    /// The data provided when a given status effect can't provide anything.
    /// </summary>
    public StatusIconSpriteData defaultSpriteData = new StatusIconSpriteData();

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Parses through the list of possible sprite data to find the data corresponding to a given StatusEffect. If it doesn't find anything, returns defaultSpriteData.
    /// </summary>
    /// <param name="effect"></param>
    public StatusIconSpriteData GetSpriteDataForStatusEffect(StatusEffect effect)
    {
        // The first entry whose affectAllies and type both match wins; later duplicates are never
        // reached.
        foreach (var kvp in spriteInfo)
        {
            if (kvp.status.affectAllies == effect.affectAllies && kvp.status.type == effect.type)
            {
                return kvp.spriteData;
            }
        }

        // An unmatched effect gets defaultSpriteData, so callers always receive a value, though
        // its sprite may be null.
        return defaultSpriteData;
    }

    /// <summary>
    /// Encapsulates sprite data about how an icon for a Status Effect is rendered.
    /// </summary>
    [Serializable]
    public struct StatusIconSpriteData
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A Key-Value-Pair template that the StatusIconManager uses to map sprite data to a status effect.
    /// </summary>
    [Serializable]
    public struct StatusIconSpriteKVP
    {
        /// <summary>
        /// Only this status's affectAllies and type count in the lookup; its other fields are
        /// ignored.
        /// </summary>
        public StatusEffect status;
        public StatusIconSpriteData spriteData;
    }
}
