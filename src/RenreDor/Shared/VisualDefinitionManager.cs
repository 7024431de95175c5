/*
 * Scene-wide holder of inspector-assigned visual definition assets and post-processing materials.
 * It is reached through a static Instance that each Awake overwrites, so the most recently
 * awakened component wins.
 */
using RenreDor.Cards.Visuals;
using RenreDor.Environments;
using RenreDor.Sigils.Visuals;
using System;
using UnityEngine;

namespace RenreDor.Shared 
{ 
    public class VisualDefinitionManager : MonoBehaviour
    {
        public static VisualDefinitionManager Instance;

        public CardVisualDefinition CardVisualDefinition;
        public CardSigilVisualDefinition CardSigilVisualDefinition;
        public SigilVisualDefinition SigilVisualDefinition;
        [Space]
        public PostProcessingMaterials postProcessingMaterials;
        [Space]
        public EnviromentVisualDefinition environmentVisualDefinition;

        public void Awake()
        {
            Instance = this;
        }

        [Serializable]
        public class PostProcessingMaterials 
        {
            public Material heatDistortion;
        }
    }
}
