/*
 * An asset, made from the Visual Definitions menu, that maps each BackgroundType to a set of
 * colours for the moon back texture and for enemy rendering. Odin's serialized base class lets the
 * dictionary be saved and edited in the inspector, which Unity's own serializer cannot do.
 */
using Sirenix.OdinInspector;

using System.Collections.Generic;

using UnityEngine;

namespace RenreDor.Environments
{
    [CreateAssetMenu(fileName = "EnviromentVisualDefintion", menuName = "Visual Definitions/Enviroment", order = 200)]
    public class EnviromentVisualDefinition : SerializedScriptableObject
    {
        [System.Serializable]
        public class EnviromentVisualSettings
        {
            public Color moonBackTextureColor = new Color(75, 14, 14);
            [Space]
            [ColorUsage(showAlpha: true, hdr: true)]
            public Color enemyStarColor = new Color(101, 57, 191);
            public Color enemyHighlightColor = new Color(149, 43, 188);
            public Color enemyBaseColor = new Color(13, 6, 36);
            public Color enemyAdditionalShadingColor = new Color(183, 54, 93);
        }

        public Dictionary<BackgroundType, EnviromentVisualSettings> visualSettingsByEnviroment = new Dictionary<BackgroundType, EnviromentVisualSettings>();
    }
}
