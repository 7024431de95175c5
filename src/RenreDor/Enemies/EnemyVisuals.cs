/*
 * Keeps an enemy's sprite renderers in step with its visual definition asset and plays death
 * animations through the root-motion animator. In the editor, OnValidate pushes the definition's
 * textures into its material and copies the silhouette and material onto the renderers. Start only
 * warns when the definition is missing. AnimCallback_OnFakeDeath requests a massive screen shake.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace RenreDor.Enemies
{
    public class EnemyVisuals : MonoBehaviour
    {
        public Animator rootMotionAnimator;
        public Animator mainAnimator;
        public Animator glowAnimator;
        public SpriteRenderer mainRenderer;
        public SpriteRenderer glowRenderer;
        public PerEnemyVisualDefinition visualDefinition;
        /// <summary>
        /// When true, both the missing-definition warning and all renderer setup in OnValidate are
        /// skipped.
        /// </summary>
        public bool ignoreVisualDefinition = false;

        public void Start()
        {
            if (visualDefinition == null && !ignoreVisualDefinition)
            {
                Debug.LogWarning("Missing PerEnemyVisualDefinition for " + gameObject.name);
                return;
            }
        }

        public void EnemyDeath()
        {
            rootMotionAnimator.SetTrigger("Death");
        }
        
        public void FakeDeath()
        {
	        rootMotionAnimator.SetTrigger("FakeDeath");
        }

        public void OnValidate()
        {
            if (!ignoreVisualDefinition)
            {
                if (visualDefinition == null)
                {
                    Debug.LogWarning("Missing PerEnemyVisualDefinition for " + gameObject.name);
                    return;
                }
                
                // UpdateMaterialData writes into the definition's material asset itself, so every
                // object using that material gets the new textures.
                visualDefinition.UpdateMaterialData();
                mainRenderer.sprite = visualDefinition.silhouette;
                mainRenderer.material = visualDefinition.enemyMaterial;
                // The glow renderer gets only the silhouette and keeps its own material.
                glowRenderer.sprite = visualDefinition.silhouette;
            }
        }
        
        public void AnimCallback_OnFakeDeath()
        {
            ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
        }
    }
}
