/*
 * Represents one node of a directed map graph as ordered lists of successor and predecessor nodes,
 * plus the encounter type assigned to it. A node is selectable if it is a start node before
 * anything is chosen, or a direct successor of the last selected node, as read from the map
 * manager and map generator singletons. Pack turns links into integer IDs through a caller-built
 * mapping. MapPath describes a named encounter sequence with nested branches.
 */
using System;
using System.Collections.Generic;
using RenreDor;
using RenreDor.GameState;
using RenreDor.Shared;
using RenreDor.Combat;
using UnityEngine;

namespace RenreDor.Map
{
    public class MapNode
    {
        public List<MapNode> nextNodes = new List<MapNode>();
        public List<MapNode> previousNodes = new List<MapNode>();
        /// <summary>
        /// Starts as the Null type, so a fresh node has no encounter until SetEncounterType
        /// replaces it.
        /// </summary>
        public EncounterType encounter = new EncounterType { type = EncounterType.Type.Null };

        /// <summary>
        /// When addFromRight is false the node goes first in the list, otherwise last. For example,
        /// adding C with false to [A, B] gives [C, A, B].
        /// </summary>
        public void AddNext(MapNode node, bool addFromRight = true)
        {
            if (addFromRight == false)
            {
                nextNodes.Insert(0, node);
                return;
            }

            nextNodes.Add(node);
        }

        public void AddPrevious(MapNode node, bool addFromRight = true)
        {
            if (addFromRight == false)
            {
                previousNodes.Insert(0, node);
                return;
            }

            previousNodes.Add(node);
        }
        
        /// <summary>
        /// Replaces the list instead of clearing it, so a list reference read earlier from
        /// previousNodes keeps its old contents.
        /// </summary>
        public void ClearPrevious()
        {
            previousNodes = new List<MapNode>();
        }
        
        public void ClearNext()
        {
            nextNodes = new List<MapNode>();
        }

        public bool IsStartNode()
        {
            return previousNodes.Count == 0;
        }

        public bool IsEndNode()
        {
            return nextNodes.Count == 0;
        }

        /// <summary>
        /// The checks run in order. Selection must be enabled globally. With cheats allowed,
        /// holding K accepts any node. Without a generator, nothing is allowed.
        /// </summary>
        public bool IsAllowed()
        {
            if (MapManager.Instance.allowSelection == false)
            {
                return false;
            }
            
            if (Input.GetKey(KeyCode.K) && CombatManager.allowCheats)
            {
                return true;
            }
            
            if (MapGenerator.Instance == null)
            {
                return false;
            }
            
            if (MapGenerator.Instance.GetLastSelectedMapNode() == null)
            {
                return IsStartNode();
            }
            return previousNodes.Contains(MapGenerator.Instance.GetLastSelectedMapNode());
        }

        public bool WasVisited()
        {
            if (MapGenerator.Instance == null)
            {
                return false;
            }
            return MapGenerator.Instance.WasNodeVisted(this);
        }
        
        [Serializable]
        public class PackedMapNode
        {
            public int selfID;
            public List<int> nextNodes = new List<int>();
            public List<int> previousNodes = new List<int>();
        }

        /// <summary>
        /// Every neighbor must also be a key in the mapping, or the dictionary indexer throws. A
        /// node that is not in the mapping yields a packed node with selfID -1 and empty lists.
        /// </summary>
        public PackedMapNode Pack(Dictionary<MapNode, int> mapNodeIntMapping)
        {
            PackedMapNode outputPackedMapNode = new PackedMapNode();
            if (mapNodeIntMapping.ContainsKey(this))
            {
                outputPackedMapNode.selfID = mapNodeIntMapping[this];
                nextNodes.ForEach(node =>
                {
                    outputPackedMapNode.nextNodes.Add(mapNodeIntMapping[node]);
                });
                previousNodes.ForEach(node =>
                {
                    outputPackedMapNode.previousNodes.Add(mapNodeIntMapping[node]);
                });
            }
            else
            {
                return new PackedMapNode()
                {
                    selfID = -1
                };
            }

            return outputPackedMapNode;
        }

        public void UnpackInto(PackedMapNode packedNode)
        {
            
        }


        public void SetEncounterType(EncounterType.Type type)
        {
            encounter = new EncounterType { type = type };
        }

        [Serializable]
        public class MapPath
        {
            public string pathName = "default";
            public int startIndex = 0;

            public bool insertLeft = true;

            public int Length()
            {
                return encounters.Count;
            }

            public List<EncounterType> encounters = new List<EncounterType>();
            [SerializeReference] public List<MapPath> offshoots = new List<MapPath>();
        }
    }
}
