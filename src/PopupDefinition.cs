/*
 * Holds an ordered list of help popup pages, each with a layout type, images, title and body
 * localization keys, an optional prefab and the input scheme it applies to; Copy clones the asset
 * and gives the clone its own page list.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using System.Collections.Generic;


[CreateAssetMenu(fileName = "PopupDefinitionFile", menuName = "Help/Popup", order = 7)]
public class PopupDefinition : SerializedScriptableObject
{
    #region Enum

    public enum PopupPageType
    {
        Windowed,
        NonWindowed,
        Character
    }

    public enum ControlRequirement
    {
        Always,
        MouseKeyboardOnly,
        GamepadOnly
    }

    #endregion

    public List<PopupPage> pages = new List<PopupPage>();

    [System.Serializable]
    public struct PopupPage
    {
        public PopupPageType type;
        public Sprite image;
        public Sprite nonEnglishImage;
        public string titleLocalizationKey;
        public string bodyLocalizationKey;
        public GameObject prefabToInitialize;
        public ControlRequirement controlRequirement;
    }

    public PopupDefinition Copy()
    {
        var popup = Instantiate(this);

        // A new list, so adding or removing pages on the clone leaves this asset's list unchanged;
        // PopupPage entries are structs and copy by value.
        popup.pages = new(pages);

        return popup;
    }
}
