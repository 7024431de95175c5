using System;
using System.Collections.Generic;
using RenreDor.Shared;

/// <summary>
/// Each character's mastery progress, saved in the meta progression data. A character with no
/// entry is at level 0 with no experience.
/// </summary>
[Serializable]
public class MasterySaveData
{
    [Serializable]
    public struct MasteryStatus
    {
        public PlayerClass character;
        public int currentExperience;
        public int masteryLevel;
    }

    public List<MasteryStatus> statuses = new();

    public static MasterySaveData Empty()
    {
        return new MasterySaveData();
    }

    public MasteryStatus StatusOf(PlayerClass.PlayerClassType character)
    {
        int index = statuses.FindIndex(status => status.character.playerType == character);
        return index < 0 ? new MasteryStatus { character = new PlayerClass(character) } : statuses[index];
    }

    public void SetStatus(MasteryStatus status)
    {
        statuses.RemoveAll(saved => saved.character.playerType == status.character.playerType);
        statuses.Add(status);
    }

    public int MasteryOfCharacter(PlayerClass.PlayerClassType character)
    {
        return StatusOf(character).masteryLevel;
    }
}
