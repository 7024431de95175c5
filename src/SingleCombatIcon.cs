/*
 * Sets one Image's sprite from an encounter type's map icon, an ascension option's icon or an
 * item's small icon, and can also tint it with a colour.
 */
using UnityEngine;
using UnityEngine.UI;
using RenreDor.Encounters;
using RenreDor.Map;
using RenreDor.Ascension;

public class SingleCombatIcon : MonoBehaviour
{
    [SerializeField] private Image image;
    [SerializeField] private EncounterDatasetDefinition encounterDataset;

    /// <summary>
    /// A default-constructed EncounterContext goes along with the type in the visual lookup.
    /// </summary>
    public void SetCombatType(EncounterType.Type encounterType)
    {
        EncounterTypeVisualDefinition encounterVisualDef = encounterDataset.GetVisualDefintion(new EncounterInfo
        {
            context = new EncounterContext(),
            type = new EncounterType(encounterType)
        });

        image.sprite = encounterVisualDef.mapIcon;
    }

    /// <summary>
    /// If the dataset is missing or no option matches the key, the sprite is left as it was.
    /// </summary>
    public void SetEclipseModifier(AscensionOption.AscensionKey ascensionKey)
    {
        AscensionDatasetDefinition ascensionDataset = AscensionDataManager.GetReferenceDataset();
        if (ascensionDataset == null)
        {
            return;
        }

        AscensionOption ascensionOption = ascensionDataset.GetAscensionOptions_Unsafe().Find(option => option.key == ascensionKey);
        if (ascensionOption == null)
        {
            return;
        }

        image.sprite = ascensionOption.GetIcon(true);
    }

    public void SetColor(Color color)
    {
        image.color = color;
    }

    /// <summary>
    /// An unknown item key leaves the current sprite unchanged.
    /// </summary>
    public void SetArtifact(RenreDor.Items.ItemKey itemKey)
    {
        RenreDor.Items.ItemDefinition itemDef = RenreDor.Items.ItemDataManager.ItemFromKey(itemKey);
        if (itemDef == null)
        {
            return;
        }

        image.sprite = itemDef.smallIcon;
    }
}
