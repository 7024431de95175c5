/*
 * Asset holding one enemy's material, silhouette and three shading textures. UpdateMaterialData
 * copies the textures into the material, and EnemyVisuals calls it before assigning that material.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace RenreDor.Enemies
{
    [CreateAssetMenu(fileName = "Enemy_VisualDefinition", menuName = "Visual Definitions/Enemy", order = 3)]
    public class PerEnemyVisualDefinition : SerializedScriptableObject
    {
        public Material enemyMaterial;
        [Space]
        public Sprite silhouette;
        public Texture highlights;
        public Texture midtones;
        public Texture edgeBlur;

        /// <summary>
        /// Throws if enemyMaterial is unset. A null texture clears that slot.
        /// </summary>
        public void UpdateMaterialData()
        {
            enemyMaterial.SetTexture("_MidToneTex", midtones);
            enemyMaterial.SetTexture("_HighlightTex", highlights);
            enemyMaterial.SetTexture("_BlurTex", edgeBlur);
        }
    }
}
