/*
 * Creates one item display for each current ascension option, as a child of this object, and
 * passes it that option's icon and defined terms with ItemKey.Null.
 */
using System.Collections.Generic;

using RenreDor.Ascension;
using RenreDor.Items;
using RenreDor.SceneManagement;

using UnityEngine;

public class AscensionDisplay : MonoBehaviour
{
    [SerializeField] private List<GameObject> Button_LimitedParents = new List<GameObject>();
    [SerializeField] private List<GameObject> Button_LimitedParents_Top = new List<GameObject>();
    [SerializeField] protected ItemDisplay prefabRef_Item;

    public void Start()
    {
        // Unity runs Start only once, so if bootstrapping isn't finished at this point, this
        // instance never builds its list.
        if (!SceneLoader.bootstrappingComplete)
        {
            return;
        }
        List<AscensionOption> ascensionOptions = AscensionDataManager.GetData().currentAscensionOptions;

        for (int i = 0; i < ascensionOptions.Count; i++)
        {
            ItemDisplay itemInstance = Instantiate(this.prefabRef_Item, this.transform);
            itemInstance.Initialize(ascensionOptions[i].GetIcon(true), ascensionOptions[i].GetDefinedTerms(), ItemKey.Null);

            SmartSelectable selectable = itemInstance.GetComponent<SmartSelectable>();
        }
    }
}
