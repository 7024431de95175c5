using RenreDor.Cards.Visuals;
using RenreDor.Shared;
using UnityEngine;

/// <summary>
/// Displays a specific upgrade pip on a card.
/// </summary>
public class CardUpgradePip : MonoBehaviour
{
    /// <summary>
    /// Sprite that displays the pip.
    /// </summary>
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// The current state of the upgrade pip.
    /// </summary>
    public enum UpgradePipState
    {
        Empty,
        StandardFilled,
    }

    /// <summary>
    /// Updates the state of the pip, changing its sprite according to whether or not it is empty or filled and which card rarity it's displaying on.
    /// </summary>
    /// <param name="state"></param>
    public void SetState(UpgradePipState state, RenreDor.Sigils.Definitions.SigilDefinition selfSigil)
    {
        // The sprite set is looked up by the sigil's archetype and rarity, so both must have
        // entries in the visual definition.
        CardVisualDefinition.CardSpriteSet set = VisualDefinitionManager.Instance.CardVisualDefinition.visualsByArchetype[selfSigil.sigilArchetype].cardElementsByRarity[selfSigil.rarity];
        Sprite sprite = null;
                switch (state)
                {
                    case UpgradePipState.Empty:
                        sprite = set.upgradePip_Empty;
                        break;
                    case UpgradePipState.StandardFilled:
                        sprite = set.upgradePip_Full;
                        break;
                }
        // If a state has no sprite, or the set's sprite is unassigned, an error is logged and the
        // old sprite stays.
        if (sprite == null)
        {
            Debug.LogError($"Error: Could not find sprite for upgrade pip");
            return;
        }

        spriteRenderer.sprite = sprite;
    }
}
