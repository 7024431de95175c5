/*
 * Sets the sprite of one UI Image from a build type, using a list of build-type-to-sprite pairs
 * with a default fallback. Awake is the only caller and passes Default, so as the code stands the
 * default sprite is applied.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChangeImageByCompilerFlag : MonoBehaviour
{
    #region Parameters

    public enum BuildType
    {
        Demo,
        Playtest,
        Release,
        Default
    }

    [System.Serializable]
    public class Condition
    {
        #region Parameters

        public BuildType buildType;
        public Sprite spriteToUse;

        #endregion
    }

    [SerializeField] private Image image;
    [SerializeField] private Sprite defaultSprite;
    [SerializeField] private List<Condition> conditions = new List<Condition>();

    #endregion

    #region Core Methods

    private void Awake()
    {
        // Support buildtype compilers
        SetImageByBuildType(BuildType.Default);
    }

    private void SetImageByBuildType(BuildType buildType)
    {
        // Default never looks at the conditions list, even if it holds an entry for Default.
        if(buildType == BuildType.Default)
        {
            image.sprite = defaultSprite;
            return;
        }

        // The first condition with a matching build type wins and later duplicates are ignored; no
        // match falls through to the default sprite.
        foreach(Condition condition in conditions)
        {
            if(condition.buildType == buildType)
            {
                image.sprite = condition.spriteToUse;
                return;
            }
        }

        image.sprite = defaultSprite;
    }

    #endregion
}
