/*
 * Holds the encounter picked on the map and starts loading it when the navigation event fires, but
 * only once scene bootstrapping has finished. Awake publishes the static instance, re-enables
 * selection and clears code-added listeners. Start then attaches the single listener that runs
 * EncounterSetManager's LoadEncounter coroutine. SpawnedMapNode stores selectedEncounter before
 * invoking OnNavigationSelected, so the listener always loads the node just chosen. OnMapOpened
 * pushes the controller layout focused on the last chosen node, or on the start node before any
 * choice, and OnMapClosed removes that layout again.
 */
using System;
using RenreDor.Encounters;
using RenreDor.GameState;
using RenreDor.Interaction;
using RenreDor.Interface;
using RenreDor.SceneManagement;
using RenreDor.Settings;
using RenreDor.Shared;
using Microsoft.Win32;
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using QFSW.QC;
using UnityEngine.Events;
using Random = UnityEngine.Random;

namespace RenreDor.Map
{
    public class MapManager : MonoBehaviour
    {
        [HideInInspector]
        public UnityEvent OnNavigationSelected = new UnityEvent();
        /// <summary>
        /// Assigned in Awake, so whichever MapManager awoke last is the one nodes talk to.
        /// </summary>
        public static MapManager Instance;

        public EncounterData selectedEncounter;
        public Transform mapSpawnParent;
        public Transform mapGoalLines;
        public bool allowSelection;
        [SerializeField] ControllerUIInputManager.ControllerUILayout mapLayout;
        private void Awake()
        {
            Instance = this;
            allowSelection = true;
            // RemoveAllListeners drops only listeners added from code, not persistent ones set in
            // the Inspector.
            OnNavigationSelected.RemoveAllListeners();
        }
        private void Start()
        {
            // Without completed bootstrapping no listener is attached, so selecting a node records
            // state but loads nothing.
            if (!SceneLoader.bootstrappingComplete) return;
            OnNavigationSelected.AddListener(() =>
            {
                // The lambda reads selectedEncounter when the event fires, not when it is
                // registered, so it sees the value SpawnedMapNode.OnSelected just stored.
                StartCoroutine(EncounterSetManager.Instance.LoadEncounter(selectedEncounter, false, false));
            });
        }

        private void OnDestroy()
        {
        }

        public void OnMapOpened()
        {
            var lastSelectedNode = MapGenerator.Instance.GetLastSelectedMapNode();
            // If the last selected node is null, it means we haven't started yet, so we just need to choose the starting node instead.
            if(lastSelectedNode == null) lastSelectedNode  = MapGenerator.Instance.GetStartMapNode();
            // mapNodes is indexed by the located form of a node, so the MapNode is converted
            // before the spawned node can be looked up.
            var locatedLastSelectedNode = MapGenerator.Instance.MapNodeToLocatedNode(lastSelectedNode);
            var spawnedLastSelectedNode = MapGenerator.Instance.mapNodes[locatedLastSelectedNode];
                // Controller focus opens on the node the player last picked.
                mapLayout.startingControllerSelection = spawnedLastSelectedNode.gameObject;
                ControllerUIInputManager.Instance.AddUILayout(mapLayout, false);
            
            if (SettingsManager.Instance != null)
            {
                SettingsManager.Instance.CloseSettings(true);
            }
                
        }

        public void OnMapClosed()
        {
            // Removes every registered layout matching mapLayout, undoing the AddUILayout in
            // OnMapOpened.
            ControllerUIInputManager.Instance.ClearMatchingLayouts(mapLayout);
        }
    }
}
