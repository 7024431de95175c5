/*
 * Serializable value type that wraps the character enum and maps it to localized names, a Discord
 * image key, starting max health and the matching sigil archetype. Each mapping is a switch over
 * the three enum values; unmatched values log and fall back to a placeholder or a default.
 * Equality and hashing depend only on playerType, so two instances with the same type compare
 * equal and hash alike.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using System;
using RenreDor.Sigils.Definitions;
using RenreDor.Shared;

namespace RenreDor.Shared
{
    [System.Serializable]
    public struct PlayerClass
    {
        public enum PlayerClassType
        {
            Persist, // Feldryn?
            Glass, // Aladara
            Burn // Tarkthul
        }

        public PlayerClassType playerType;

        public PlayerClass(PlayerClassType playerType)
        {
            this.playerType = playerType;
        }

        /// <summary>
        /// Persist is also the class a forced tutorial start uses in the main menu.
        /// </summary>
        public static PlayerClass Default()
        {
            return new PlayerClass(PlayerClassType.Persist);
        }

        /// <summary>
        /// Builds a new list on every call, in enum order, so callers can modify it without
        /// affecting anyone else.
        /// </summary>
        public static List<PlayerClass> AllClasses()
        {
            return new List<PlayerClass>() 
            { 
                new (PlayerClassType.Persist),
                new (PlayerClassType.Glass),
                new (PlayerClassType.Burn)
            };
        }

        /// <summary>
        /// Uses the NameOnly term, whereas LocalizeName below uses NameClean; Burn reads from the
        /// Characters_Fire terms in both.
        /// </summary>
        public string LocalizeName_NameOnly()
        {
            switch (playerType)
            {
                case PlayerClassType.Persist:
                    return ScriptLocalization.Characters_Persist.NameOnly;
                case PlayerClassType.Glass:
                    return ScriptLocalization.Characters_Glass.NameOnly;
                case PlayerClassType.Burn:
                    return ScriptLocalization.Characters_Fire.NameOnly;
                default:
                    Debug.LogError("Character Name Mapping Missing!");
                    return "Char Name Missing";
            }
        }
        public string LocalizeName()
        {
            switch (playerType)
            {
                case PlayerClassType.Persist:
                    return ScriptLocalization.Characters_Persist.NameClean;
                case PlayerClassType.Glass:
                    return ScriptLocalization.Characters_Glass.NameClean;
                case PlayerClassType.Burn:
                    return ScriptLocalization.Characters_Fire.NameClean;
                default:
                    Debug.LogError("Character Name Mapping Missing!");
                    return "Char Name Missing";
            }
        }

        /// <summary>
        /// Starts from the Persist key, so an unmatched type still yields an image name rather than
        /// null.
        /// </summary>
        public string GetDiscordImageName()
        {
            var imageName = "feldryn_focused";
            switch (playerType)
            {
                case PlayerClassType.Persist:
                    imageName = "feldryn_focused";
                    break;
                case PlayerClassType.Glass:
                    imageName = "aladara_focused";
                    break;
                case PlayerClassType.Burn:
                    imageName = "tarkthul_focused";
                    break;
            }

            return imageName;
        }

        /// <summary>
        /// Maps a sigil archetype back to a character name; any archetype other than the three
        /// class ones, such as None, logs an error and returns the placeholder.
        /// </summary>
        public static string NameOnlyFromArchetype(SigilArchetype archetype)
        {
            switch (archetype)
            {
                case SigilArchetype.Persist:
                    return ScriptLocalization.Characters_Persist.NameOnly;
                case SigilArchetype.Glass:
                    return ScriptLocalization.Characters_Glass.NameOnly;
                case SigilArchetype.Burn:
                    return ScriptLocalization.Characters_Fire.NameOnly;
                default:
                    Debug.LogError("Character Name Mapping Missing!");
                    return "Char Name Missing";
            }
        }

        /// <summary>
        /// Persist 55, Glass 53, Burn 57; an unknown type logs a warning and falls back to
        /// Persist's 55.
        /// </summary>
        public int GetStartingMaxHealth()
        {
            switch (playerType)
            {
                case PlayerClassType.Persist:
                    return 55;
                case PlayerClassType.Glass:
                    return 53;
                case PlayerClassType.Burn:
                    return 57;
                default:
                    Debug.LogWarning("Starting Max Health For Character Not Found!");
                    return 55;
            }
        }

        /// <summary>
        /// Mirrors the archetype mapping used by NameOnlyFromArchetype; an unknown type logs an
        /// error and yields SigilArchetype.None.
        /// </summary>
        public SigilArchetype GetMainArchetype()
        {
            switch (playerType)
            {
                case PlayerClassType.Persist:
                    return SigilArchetype.Persist;
                case PlayerClassType.Glass:
                    return SigilArchetype.Glass;
                case PlayerClassType.Burn:
                    return SigilArchetype.Burn;
                default:
                    Debug.LogError("Sigil Archetype For Character Not Found!");
                    return SigilArchetype.None;
            }
        }

        /// <summary>
        /// Only playerType is compared; any object that is not a PlayerClass, including null, is
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is PlayerClass) 
            {
                var other = (PlayerClass) obj;
                return playerType == other.playerType;
            }

            return false;
        }

        /// <summary>
        /// Combines only playerType, consistent with Equals, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(playerType);
        }
    }
}
