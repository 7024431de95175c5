/*
 * Asset that groups an enemy's material with six texture layers, holding data only with no logic
 * of its own.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class EnemyArtDefinition : SerializedScriptableObject
{
    public Material enemyMaterial;
    public Texture2D edgeBlur;
    public Texture2D edgeBlurOutwards;
    public Texture2D highlights;
    public Texture2D midtones;
    public Texture2D silhouette;
    public Texture2D additionalShading;
}
