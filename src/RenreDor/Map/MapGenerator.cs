/*
 * Turns a seed into per-act map graphs, lays their nodes out in rows along a bent path, spawns
 * node and line objects for the current act, and pans the map between snap positions. Calculate
 * seeds Random once per act, builds the graph, records encounter types, then places every node
 * breadth-first using tilt and centre series. InstatiateMapGameobjects spawns objects only for the
 * act CardSetManager reports as current. UpdateMapVisuals auto-advances through empty nodes, then
 * builds the snap list from nexus nodes and starts a delayed pan; Update eases the spawn parent
 * toward the selected snap position every frame. MapData keeps each act's nodes and visited path,
 * and PackedData swaps node references for integer ids so the map can be saved and rebuilt.
 */
using RenreDor.Shared;
using RenreDor.GameState;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Sirenix.Serialization;
using System.Linq;
using Sirenix.Utilities;
using UnityEngine.Events;
using Random = UnityEngine.Random;


namespace RenreDor.Map
{
    /*
     MapGenerator contains an algorithm for generating maps
     The map is a rough ellipse starting at the bottom and ending at the top, with a number of chunk nodes in between. 
     Each node, except the end node, has at least one node above it.
     They can be connected to at most: itself, and the nodes directly above and diagonal from itself.
    */
    public class MapGenerator : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last instance to wake is the one that Calculate and the static
        /// ResetMapScroll reach.
        /// </summary>
        public static MapGenerator Instance;
        [SerializeField]
        private float scale = 1f;
        [Space]
        [SerializeField]
        private int length = 10;
        [SerializeField]
        private int maximumChunkLength = 5;
        [SerializeField]
        private int minimumChunkLength = 3;
        [SerializeField]
        private int maximumBranchLength = 4;
        /// <summary>
        /// The +1 in GenerateBaseMaps makes the shortest branch drawn minimumBranchLength + 1.
        /// </summary>
        [SerializeField]
        private int minimumBranchLength = 1;
        /// <summary>
        /// Legacy total branch count is (average - 1) * chunkCount, truncated; 3 per chunk over 2
        /// chunks gives 4.
        /// </summary>
        [SerializeField]
        private float averageBranchesPerChunk = 3;
        /// <summary>
        /// A chunk stops receiving branches once its width reaches this value.
        /// </summary>
        [SerializeField]
        private int maximumGraphWidth = 3;
        /// <summary>
        /// Radius of the random XY jitter added to each node after row placement.
        /// </summary>
        [SerializeField]
        private float nodePositionSpread = 0.3f;
        /// <summary>
        /// Z jitter lies in (value - 0.8) * spread * scale, so with 0.3 it spans about -0.24 to
        /// 0.06.
        /// </summary>
        [SerializeField]
        private float nodePositionZSpread = 0.3f;
        [SerializeField]
        private float nodeVerticalSpacing = 1f;
        [SerializeField]
        private float nodeHorizontalSpacing = 1f;
        [SerializeField]
        private float rowPositionSpreadVertical = 0.1f;
        [SerializeField]
        private float rowPositionSpreadHorizontal = 0.3f;
        /// <summary>
        /// The bend magnitude is drawn between the minimum and this maximum and given a random sign
        /// per act.
        /// </summary>
        [SerializeField]
        private float maximumTotalBendSpreadDegrees = 45;
        [SerializeField]
        private float minimumTotalBendSpreadDegrees = 15;
        /// <summary>
        /// Per-row random offset in degrees, added on top of the linear bend.
        /// </summary>
        [SerializeField]
        private float bendSpreadRandomizationDegrees = 1.5f;

        //maps stored for each area
        private Dictionary<int, MapGraph> MapGraphByAct = new Dictionary<int, MapGraph>();
        /// <summary>
        /// Per-act node layout and player path, keyed by act depth; most accessors index it with
        /// the current act depth, so a missing act throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, MapData> mapDataByAct = new Dictionary<int, MapData>();

        [SerializeField] private EncounterMapSpecification legacyMapSpecification;
        /// <summary>
        /// Instantiated once per located node under MapManager.Instance.mapSpawnParent.
        /// </summary>
        [SerializeField] private SpawnedMapNode nodePrefabRef;
        /// <summary>
        /// Instantiated once per directed edge between spawned nodes.
        /// </summary>
        [SerializeField] private SpawnedMapLine linePrefabRef;
        /// <summary>
        /// Its definitionsByAct is indexed by act depth for premade graphs and for the act 0 and 1
        /// substitutions.
        /// </summary>
        [OdinSerialize]
        public MapGenerationByAct mapGenDefByAct;

        //all map nodes
        public Dictionary<LocatedNode, SpawnedMapNode> mapNodes = new Dictionary<LocatedNode, SpawnedMapNode>();
        /// <summary>
        /// Shared by all acts within one Calculate run; entries are added with TryAdd, so a node
        /// keeps its first encounter type.
        /// </summary>
        private Dictionary<MapNode, EncounterType> nodeEncounterInfo = new Dictionary<MapNode, EncounterType>();
        /// <summary>
        /// One line per next-node link, rebuilt with the nodes in InstatiateMapGameobjects.
        /// </summary>
        private List<SpawnedMapLine> mapLines = new List<SpawnedMapLine>();

        /// <summary>
        /// Pan targets for the spawn parent; each is the negated, parent-scaled midpoint of two
        /// consecutive nexus nodes.
        /// </summary>
        private List<Vector3> mapSnapPositions = new List<Vector3>();
        private int mapSnapIndex = 0;
        /// <summary>
        /// SmoothDamp velocity carried between frames; instant snaps zero it so no momentum
        /// remains.
        /// </summary>
        private Vector3 mapSnapDampVelocity;
        /// <summary>
        /// Smoothing time passed to SmoothDamp in Update.
        /// </summary>
        [SerializeField]
        private float mapSnapDampingTime = 0.3f;

        [SerializeField] private bool legacyMapGen = false;
        /// <summary>
        /// When set, nodes reachable beyond the next nexus are given false as the first tooltip
        /// flag.
        /// </summary>
        [SerializeField] private bool enableFogOfWar = false;
        /// <summary>
        /// Set by ScrollMap and cleared by UpdateMapVisuals; a manual scroll stops the delayed
        /// automatic pan in OnMapNodeChange.
        /// </summary>
        private bool hasScrolledSinceMapOpen = false;


        /// <summary>
        /// Hands out the live dictionary, so callers' edits change what this generator reads.
        /// </summary>
        public Dictionary<int, MapGraph> GetUnsafeRawMapGraphByAct() { return MapGraphByAct; }

        /// <summary>
        /// Raised on every SetMapSnapIndex call, including ones where the index did not change.
        /// </summary>
        public UnityEvent OnMapScroll = new UnityEvent();

        void Awake()
        {
            Instance = this;
        }


        /// <summary>
        /// call this when spawning the whole map. it generates the structure of the map and the encounter types for each node.
        /// </summary>
        public Dictionary<int, MapData> Calculate(int mapSeed)
        {
            //empty containers
            mapDataByAct = new();
            // The graph and encounter collections are cleared rather than replaced, so references
            // obtained from GetUnsafeRawMapGraphByAct stay valid and see the new contents.
            MapGraphByAct.Clear();
            nodeEncounterInfo.Clear();

            //parse for each act
            for(int actDepthIncrementer = 0; actDepthIncrementer <= Act.maxDepth; actDepthIncrementer++)
            {
                //seed
                Random.InitState(mapSeed + actDepthIncrementer);

                //create
                MapData mapData = new();

                //generate empty graph structure
                MapGraph mapGraph = GenerateMapGraph(actDepthIncrementer);

                //add astral nodes to intro maps
                if (actDepthIncrementer <= 1)
                {
                    // Acts 0 and 1 get an astral node and the definition's substitutions on the
                    // raw graph, before encounter info and positions are taken from it.
                    AddAstralNodeHalfway(mapGraph);

                    //add node substitutions
                    PremadeMapGenerationDefinition def = mapGenDefByAct.definitionsByAct[actDepthIncrementer];
                    // The substitution list and definition come from the act's premade definition;
                    // 999 sits where ApplyNodeReplacement forwards its maxDepth.
                    mapGraph.ApplySubstitutions(def.encounterSubstitution,def,999,false);
                }

                //generate encounters for each node
                MapGraphByAct.Add(actDepthIncrementer, mapGraph);
                // Must follow the Add above, because it reads MapGraphByAct at this depth, and
                // precede layout, which looks up every node in nodeEncounterInfo.
                GenerateEncounterInfoDictionary(nodeEncounterInfo, actDepthIncrementer); //generate encounter directory

                //generate located nodes (and clear data if this needs to be regenerated)
                mapData.locatedNodes = GenerateLocatedNodeDictionary(actDepthIncrementer);

                
                //validate encounters
                mapData.locatedNodes.Values.ForEach(node => 
                {
                    // Each located node settles its encounter against a fresh Act carrying only
                    // this depth.
                    node.DetermineEncounter(new Act() { actDepth = actDepthIncrementer });
                });
                // A new map starts with no selection, which UpdateMapVisuals treats as standing
                // before the start node.
                mapData.lastSelecetedMapNode = null;

                // After the loop, the heal node is placed in act 1, drawing from the Random
                // sequence that follows the last act's seeding.
                mapDataByAct.Add(actDepthIncrementer, mapData);
            }

            
            //automatically apply starting map changes to the first act
            Instance.AddHealNodeHalfway(1);

            // Returns the stored dictionary itself; nothing is spawned yet, so LoadMap or
            // InstatiateMapGameobjects must be called afterwards.
            return mapDataByAct;
        }


        /// <summary>
        /// Spawns objects for the given data; see InstatiateMapGameobjects.
        /// </summary>
        public void LoadMap(Dictionary<int, MapGenerator.MapData> newMapData)
        {
            InstatiateMapGameobjects(newMapData);
        }


        /// <summary>
        /// Replaces the stored map data, destroys earlier objects, then spawns nodes, then lines,
        /// then navigation links for the current act only.
        /// </summary>
        public void InstatiateMapGameobjects(Dictionary<int, MapData> newMapData)
        {
            //remember map
            this.mapDataByAct = newMapData;

            //initial cleanup
            foreach (SpawnedMapNode node in mapNodes.Values)
            {
                // The null check skips objects Unity has already destroyed, for example on a scene
                // change.
                if (node != null) { Destroy(node.gameObject); }
            }
            foreach (SpawnedMapLine line in mapLines)
            {
                if (line != null) { Destroy(line.gameObject); }
            }

            //initial cleanup
            mapNodes.Clear();
            mapLines.Clear();

            //generate game objects for nodes and lines
            foreach (LocatedNode locatedNode in mapDataByAct[CardSetManager.Instance.cardRewardManager.currentAct.actDepth].locatedNodes.Values)
            {
                //generate node
                SpawnedMapNode node = Instantiate(nodePrefabRef, MapManager.Instance.mapSpawnParent);
                // The spawned node receives its encounter, its graph node and this generator.
                node.Initialize(locatedNode.encounterInfo, locatedNode.node, this);
                node.transform.localPosition = locatedNode.position;
                // Keyed by LocatedNode, so later lookups from a MapNode go through
                // MapNodeToLocatedNode or a scan.
                mapNodes.Add(locatedNode, node);
                
                //nudge end node
                if (locatedNode.node.IsEndNode()) { MapManager.Instance.mapGoalLines.localPosition = locatedNode.position * 2.25f * 0.8f * 1.03f; }

            }
            // Lines are built in a second pass so that both endpoints of every link already have a
            // spawned node.
            foreach (LocatedNode locatedNode in mapNodes.Keys)
            {
                foreach (MapNode connectedNode in locatedNode.node.nextNodes)
                {
                    //get located node of connected child
                    LocatedNode connectedLocatedNode = mapDataByAct[CardSetManager.Instance.cardRewardManager.currentAct.actDepth].locatedNodes[connectedNode];

                    //initialize line
                    SpawnedMapNode thisNode = mapNodes[locatedNode];
                    // The indexer throws if a next node was not spawned, so every next node must
                    // belong to the current act's located nodes.
                    SpawnedMapNode connectedNode_ = mapNodes[connectedLocatedNode];
                    SpawnedMapLine lineGameObjRef = Instantiate(linePrefabRef, MapManager.Instance.mapSpawnParent);
                    // Destination comes first and the source node second; OnMapNodeChange later
                    // finds lines by their destination node.
                    lineGameObjRef.Initialize(connectedNode, thisNode.selfMapNode);
                    LineRenderer lineRenderer = lineGameObjRef.lineRenderer;

                    //rotate line
                    lineRenderer.SetPosition(0, thisNode.transform.localPosition);
                    // Endpoints use local positions, which match only while the line shares the
                    // nodes' spawn parent.
                    lineRenderer.SetPosition(1, connectedNode_.transform.localPosition);
                    mapLines.Add(lineGameObjRef);
                }
            }

            //set linkages between map nodes
            foreach(SpawnedMapNode mapNode in mapNodes.Values)
            {
                //up select
                if (mapNode.selfMapNode.nextNodes.Count == 0) { mapNode.upSelectable = null; }
                else { mapNode.upSelectable = mapNodes[MapNodeToLocatedNode(mapNode.selfMapNode.nextNodes[0])]; }

                //down select
                if (mapNode.selfMapNode.previousNodes.Count == 0) { mapNode.downSelectable = null; }
                else { mapNode.downSelectable = mapNodes[MapNodeToLocatedNode(mapNode.selfMapNode.previousNodes[0])]; }

                //right select
                MapNode rightMapNode = MapGraph.GetAdjacentNode(mapNode.selfMapNode, false);
                // GetAdjacentNode is called with true for the left neighbour and false for the
                // right one.
                MapNode leftMapNode = MapGraph.GetAdjacentNode(mapNode.selfMapNode, true);
                // Up and down links use only index 0 of the next and previous lists, so with
                // several branches only the first listed one is reachable by directional
                // selection; a null neighbour leaves the link empty.
                mapNode.rightSelectable = rightMapNode == null ? null : mapNodes[MapNodeToLocatedNode(rightMapNode)];   
                mapNode.leftSelectable = leftMapNode == null ? null : mapNodes[MapNodeToLocatedNode(leftMapNode)];
            }
        }

        /// <summary>
        /// Linear scan by reference over the spawned nodes; returns null for a node outside the
        /// current act.
        /// </summary>
        public SpawnedMapNode SpawnedNodeFromNode(MapNode node)
        {
            foreach(LocatedNode locatedNode in mapNodes.Keys)
            {
                if (locatedNode.node == node)
                {
                    return mapNodes[locatedNode];
                }
            }
            return null;
        }


        public Dictionary<int, MapData> GetMapData()
        {
            return mapDataByAct;
        }



        /// <summary>
        /// Rebuilds highlight state and the pan path for the current act, then schedules the
        /// delayed pan and the staggered visual refresh.
        /// </summary>
        public void UpdateMapVisuals()
        {
            // Cleared so the delayed pan started below can move the view unless the player scrolls
            // first.
            hasScrolledSinceMapOpen = false;

            //determine current node
            SpawnedMapNode currentSpawnedMapNode = null;
            SpawnedMapNode startSpawnedMapNode = null;
            // One pass finds both the node matching the last selection (by reference) and the
            // start node.
            foreach (SpawnedMapNode mapLocatedNode in mapNodes.Values)
            {
                if(mapLocatedNode.selfMapNode == mapDataByAct[CardSetManager.Instance.cardRewardManager.currentAct.actDepth].lastSelecetedMapNode)
                {
                    currentSpawnedMapNode = mapLocatedNode;
                }

                if (mapLocatedNode.selfMapNode.IsStartNode())
                {
                    startSpawnedMapNode = mapLocatedNode;
                }
            }


            //automatically travel across lonely empty nodes and registering as an encounter
            while (currentSpawnedMapNode == null || currentSpawnedMapNode.selfMapNode.nextNodes.Count == 1) //lonely empty paths only
            {

                // With no selection the candidate is the start node; otherwise it is the single
                // next node. For Empty start, Empty a, Combat b, the start and a are selected, and
                // the loop stops at b.
                SpawnedMapNode child = currentSpawnedMapNode == null ? startSpawnedMapNode : SpawnedNodeFromNode(currentSpawnedMapNode.selfMapNode.nextNodes.First());
                // A non-empty candidate ends the loop without selecting it; the while condition
                // also stops once the current node has zero or several next nodes.
                if (!child.IsOfType(EncounterType.Type.Empty)) { break; }
                currentSpawnedMapNode = child;
                // Selecting also adds the node to the player path, so skipped empty nodes count as
                // visited.
                OnSelectMapNode(child.selfMapNode);
            }

            //update all visuals
            UpdateMapVisualsInstant(false);
            // Reachability is measured from the current node, or from the start node while nothing
            // is selected.
            UpdateReachableNodes(currentSpawnedMapNode == null ? startSpawnedMapNode : currentSpawnedMapNode);

            //lock in current node 
            if (currentSpawnedMapNode != null) { currentSpawnedMapNode.SetCurrentNode(true); }

            //set path that highlights the node that can be selected
            MapNode currentMapNode;
            // Only its start or current default is used if it is not overwritten below; the pan
            // path replaces it.
            Vector3 mapSnapEndPosition;
            if (currentSpawnedMapNode == null)
            {
                currentMapNode = startSpawnedMapNode.selfMapNode;
                mapSnapEndPosition = startSpawnedMapNode.transform.localPosition;
            }
            else
            {
                currentMapNode = currentSpawnedMapNode.selfMapNode;
                mapSnapEndPosition = currentSpawnedMapNode.transform.localPosition;
            }

            // Tooltip rules use the next nexus after the current node as the fog boundary.
            UpdateTooltippableNodes(startSpawnedMapNode.selfMapNode, currentMapNode);
            mapSnapPositions = new List<Vector3>();
            MapNode mapSnapStart = startSpawnedMapNode.selfMapNode;
            // First nexus after the start; the first snap position centres the segment between
            // start and this node.
            MapNode mapSnapEnd = MapGraph.NextNexusNode(startSpawnedMapNode.selfMapNode, startSpawnedMapNode.selfMapNode, false);
            Vector3 mapSnapStartPosition = mapNodes.Values.Where(node => node.selfMapNode == mapSnapStart).First().transform.localPosition;
            // Replaces the current-node position taken above with the first nexus position.
            mapSnapEndPosition = mapNodes.Values.Where(node => node.selfMapNode == mapSnapEnd).First().transform.localPosition;
            // Positions are in the parent's local space while the parent moves in its own parent's
            // space, so they are scaled by the parent's local scale first.
            mapSnapStartPosition.Scale(MapManager.Instance.mapSpawnParent.transform.localScale);
            mapSnapEndPosition.Scale(MapManager.Instance.mapSpawnParent.transform.localScale);
            // Negating the midpoint moves it to the parent's origin; start (0,0) and nexus (0,4)
            // at scale 1 give (0,-2).
            mapSnapPositions.Add(-(mapSnapStartPosition / 2 + mapSnapEndPosition / 2));

            //get all points of the line, but check to see if the node is represented more than once
            int representativeNexusIndex = 0;
            // The nexus that follows the current node; its segment becomes the pan target.
            MapNode representativeNexus = MapGraph.NextNexusNode(startSpawnedMapNode.selfMapNode, currentMapNode, false);
            // Walks nexus to nexus until the end node, adding one segment midpoint per step.
            while (!mapSnapEnd.IsEndNode())
            {
                mapSnapStartPosition = mapSnapEndPosition;
                MapNode nextNexus = MapGraph.NextNexusNode(startSpawnedMapNode.selfMapNode, mapSnapEnd, false);
                mapSnapEndPosition = mapNodes.Values.Where(node => node.selfMapNode == nextNexus).First().transform.localPosition;
                
                
                mapSnapEndPosition.Scale(MapManager.Instance.mapSpawnParent.transform.localScale);
                mapSnapPositions.Add(-(mapSnapStartPosition / 2 + mapSnapEndPosition / 2));
                mapSnapEnd = nextNexus;

                // Remembers the list index of the segment ending at the representative nexus; if
                // that is the first nexus, the index stays 0, matching the first segment.
                if(nextNexus == representativeNexus) { representativeNexusIndex = mapSnapPositions.Count - 1; }
                
            }

            //adjust index to account for start on a neuxs node
            bool startsOnNexus = MapGraph.IsNexusNode(startSpawnedMapNode.selfMapNode, currentMapNode, needsPreviousNodes: true);
            bool isStart = currentMapNode.IsStartNode();
            // When the current node is a nexus other than the start, the instant snap goes one
            // segment back; the coroutine then receives the unadjusted index and pans forward
            // after its delay. An index of -1 is ignored by SetMapSnapIndex.
            SetMapSnapIndex(startsOnNexus && !isStart ? representativeNexusIndex - 1 : representativeNexusIndex, true);

            
            // Stopping the earlier coroutine keeps two pans and staggered refreshes from
            // interleaving.
            if (onMapNodeChangedCoroutine != null) { StopCoroutine(onMapNodeChangedCoroutine); }
            onMapNodeChangedCoroutine = StartCoroutine(OnMapNodeChange(representativeNexusIndex));
        }

        private Coroutine onMapNodeChangedCoroutine;

        private void UpdateReachableNodes(SpawnedMapNode startNode)
        {
            // Nodes downstream of the start node, the start itself, and visited nodes are
            // reachable; all others are marked unreachable.
            HashSet<MapNode> reachableNodes = MapGraph.AllNodesReachableFrom(startNode.selfMapNode).ToHashSet();
            foreach(SpawnedMapNode node in mapNodes.Values)
            {
                if (reachableNodes.Contains(node.selfMapNode) || node.selfMapNode.WasVisited() || node == startNode)
                {
                    node.SetReachable(true);
                }
                else
                {
                    node.SetReachable(false);
                }
            }
        }

        private void UpdateTooltippableNodes(MapNode startNode, MapNode currentNode)
        {
            // The fog boundary is everything reachable from the next nexus after the current node.
            HashSet<MapNode> reachableNodes = MapGraph.AllNodesReachableFrom(MapGraph.NextNexusNode(startNode, currentNode, false)).ToHashSet();
            foreach (SpawnedMapNode spawnedNode in mapNodes.Values)
            {
                // Empty nodes get no tooltip; other nodes are flagged as costing an orb when a
                // previous node is a Crossroads and they are not elite. That flag is only ever set
                // to true here.
                if (spawnedNode.IsOfType(EncounterType.Type.Empty))
                {
                    spawnedNode.SetTooltippable(false, false);
                }
                else
                {
                    //costs orb
                    if(spawnedNode.selfMapNode.previousNodes.Any(node => SpawnedNodeFromNode(node).IsOfType(EncounterType.Type.Crossroads))
                    && !spawnedNode.IsOfType(EncounterType.Type.EliteCombat)) { spawnedNode.SetCostsOrb(true); }

                    //tooltippable
                    if (reachableNodes.Contains(spawnedNode.selfMapNode) && enableFogOfWar)
                    {
                        // With fog enabled, nodes past the boundary get false as the first tooltip
                        // argument; otherwise they get true.
                        spawnedNode.SetTooltippable(false, true);
                    }
                    else
                    {
                        spawnedNode.SetTooltippable(true, true);
                    }
                }
            }
        }


        /// <summary>
        /// Hides every spawned line and node without destroying them.
        /// </summary>
        public void HideNodesAndLines()
        {
            foreach (SpawnedMapLine line in mapLines)
            {
                line.SetHidden(true);
            }
            foreach (SpawnedMapNode node in mapNodes.Values)
            {
                node.SetHidden(true);
            }
        }

        /// <summary>
        /// Clears the current-node marker on every node, so UpdateMapVisuals must set it again
        /// afterwards.
        /// </summary>
        public void UpdateMapVisualsInstant(bool includeSelectable)
        {
            foreach (SpawnedMapNode node in mapNodes.Values)
            {
                node.UpdateVisuals(includeSelectable);
                node.SetHidden(false);
                node.SetCurrentNode(false);
            }

            foreach (SpawnedMapLine line in mapLines)
            {
                line.SetHidden(false);
                line.UpdateVisuals(includeSelectable);
            }
        }


        /// <summary>
        /// Pans to the new snap position, then updates node and line visuals over time.
        /// </summary>
        private IEnumerator OnMapNodeChange(int newSnapPosition)
        {
            // WaitForSeconds follows scaled time, so this delay stops while Time.timeScale is
            // zero.
            yield return new WaitForSeconds(1.25f);

            //update map slow
            if (newSnapPosition != mapSnapIndex && !hasScrolledSinceMapOpen)
            {
                // Pans smoothly (no instant snap) only if the target differs and the player has
                // not scrolled since opening.
                SetMapSnapIndex(newSnapPosition, false);
                yield return new WaitForSeconds(1.25f);
            }

            //update visuals
            foreach(SpawnedMapNode mapNode in mapNodes.Values)
            {
                // Only nodes whose UpdateVisuals returns true refresh their incoming lines and add
                // a 0.25 s pause, so changes appear one after another.
                if (mapNode != null && mapNode.UpdateVisuals(true))
                {
                    // Lines are matched on their destination node, which means the lines that lead
                    // into this node.
                    foreach (SpawnedMapLine line in mapLines.Where(line => line.selfDestinationNode == mapNode.selfMapNode))
                    {
                        if (line != null)
                        {
                            line.UpdateVisuals(true);
                        }
                    }
                    yield return new WaitForSeconds(0.25f);
                }
            }

            //force update on each line regardless
            foreach(SpawnedMapLine line in mapLines)
            {
                // Final pass refreshes every line, including ones whose destination reported no
                // change.
                if (line != null)
                {
                    line.UpdateVisuals(true);
                }
            }
        }




        /// <summary>
        /// A 0.175 s cooldown on unscaled time limits scroll steps; it restarts on every call, even
        /// when the scroll is refused.
        /// </summary>
        public void ScrollMap(bool forward = true)
        {
            if (remainingScrollDisabledTime > 0) { return; }
            remainingScrollDisabledTime = 0.175f;
            if (!CanScrollMap(forward)) { return; }
            // Moving to mapSnapIndex ± 1 with skipPan false lets Update ease the view there.
            SetMapSnapIndex(mapSnapIndex + (forward ? 1 : -1));
            hasScrolledSinceMapOpen = true;
        }

        public bool CanScrollMap(bool forward = true)
        {
            if (forward)
            {
                // Forward is allowed until the last snap position; an empty list allows neither
                // direction.
                return mapSnapIndex < mapSnapPositions.Count - 1;
            }
            else
            {
                return mapSnapIndex > 0;
            }
        }

        /// <summary>
        /// An out-of-range index leaves mapSnapIndex unchanged but still snaps when asked and still
        /// raises OnMapScroll.
        /// </summary>
        private void SetMapSnapIndex(int idx, bool skipPan = false)
        {
            if(idx <= mapSnapPositions.Count - 1 && idx >= 0)
            {
                mapSnapIndex = idx;

       
            }
            if (skipPan)
            {
                SnapToTargetTransform();
            }
            OnMapScroll.Invoke();
        }


        /// <summary>
        /// Decremented each frame in Update and allowed to go negative; ScrollMap only checks
        /// whether it is above zero.
        /// </summary>
        private float remainingScrollDisabledTime = 0f;


        private void Update()
        {
            // The cooldown uses unscaled time, while the pan below uses scaled deltaTime and
            // stalls when time is paused.
            remainingScrollDisabledTime -= Time.unscaledDeltaTime;

            Vector3 target = new Vector3(0f, 0f, 0f);

            // An empty snap list leaves the target at the origin.
            if (mapSnapIndex < mapSnapPositions.Count)
            {
                target = mapSnapPositions[mapSnapIndex];
            }
            if (MapManager.Instance == null || MapManager.Instance.mapSpawnParent == null) { return; }

            // Eases the spawn parent toward the target; infinite max speed leaves the pace set
            // only by the damping time.
            MapManager.Instance.mapSpawnParent.transform.localPosition = Vector3.SmoothDamp(MapManager.Instance.mapSpawnParent.transform.localPosition, target, ref mapSnapDampVelocity, mapSnapDampingTime, Mathf.Infinity, Time.deltaTime);
        }


        /// <summary>
        /// Set to be accessed outside.
        /// </summary>
        public static void ResetMapScroll()
        {
            // Does nothing when no generator has woken yet.
            if (Instance == null) { return; }
            Instance.ResetMapScroll_Instance();
        }

        private void ResetMapScroll_Instance()
        {
            // Empties the snap list and puts the parent at the origin with no leftover velocity,
            // so Update holds it there until new positions are built.
            mapSnapIndex = 0;
            mapSnapPositions = new List<Vector3>();
            Vector3 target = new Vector3(0f, 0f, 0f);
            MapManager.Instance.mapSpawnParent.transform.localPosition = target;
            mapSnapDampVelocity = new Vector3(0f, 0f, 0f);
        }


        private void SnapToTargetTransform()
        {
            // Guards an empty or shorter list, for example after ResetMapScroll.
            if (mapSnapIndex >= mapSnapPositions.Count) { return; }

            Vector3 target = mapSnapPositions[mapSnapIndex];
            MapManager.Instance.mapSpawnParent.transform.localPosition = target;
            mapSnapDampVelocity = new Vector3(0f, 0f, 0f);
        }




        // Private functions to generate the points of the map
        private MapGraph GenerateMapGraph(int actDepth)
        {
            // The legacy path ignores actDepth and builds the graph from random chunk lengths.
            if (legacyMapGen)
            {
                var chunkLengths = GenerateChunkLengths();
                var baseMapGraphs = GenerateBaseMaps(chunkLengths);
                return MapGraph.Combine(baseMapGraphs);
            }
            else
            {
                // The premade path builds each act's graph from that act's definition.
                return MapGraph.FromPremadeMapGenDefinition(mapGenDefByAct.definitionsByAct[actDepth]);
            }
        }

        private int[] GenerateChunkLengths()
        {
            // For length 10 and max 5: 9 / 5 = 1.8, rounded up to 2 chunks.
            var minimumRequiredChunkCount = Mathf.CeilToInt((length - 1) / (float)maximumChunkLength); //we need at least this many to make a graph of the desired length
            // For length 10 and min 3: 9 / 3 = 3 chunks at most.
            var maximumAllowedChunkCount = Mathf.FloorToInt((length - 1) / (float)minimumChunkLength); //we cannot make more chuks than this without making our graph longer than desired
            if (minimumRequiredChunkCount > maximumAllowedChunkCount) { throw new ArgumentOutOfRangeException(nameof(minimumChunkLength), "Could not generate a map with specified properties"); }

            // The integer Random.Range excludes its upper bound, hence the +1; the example gives 2
            // or 3 chunks.
            var chunkCount = Random.Range(minimumRequiredChunkCount, maximumAllowedChunkCount + 1);

            var chunkArray = new int[chunkCount];

            for (int i = 0; i < chunkArray.Length; i++)
            {
                chunkArray[i] = minimumChunkLength;
            }

            var totalGeneratedLength = minimumChunkLength * chunkArray.Length;
            // Random chunks grow by one until the total reaches length - 1; 2 chunks of 3 need
            // three more steps, for example [5,4], while 3 chunks of 3 already reach 9.
            while (totalGeneratedLength < length - 1)
            {
                // Stops when every chunk is at its maximum, which can leave the total below length
                // - 1.
                if (!chunkArray.Any(value => value < maximumChunkLength)) { break; }

                var selectedIndex = Random.Range(0, chunkArray.Length);
                if(chunkArray[selectedIndex] < maximumChunkLength)
                {
                    chunkArray[selectedIndex] += 1;
                    totalGeneratedLength += 1;
                }
            }

            return chunkArray;
        }

        private List<MapGraph> GenerateBaseMaps(int[] chunkArray)
        {
            List<MapGraph> baseGraphs = new List<MapGraph>();
            foreach(var length in chunkArray)
            {
                // Each chunk graph is constructed with its chunk length plus one.
                baseGraphs.Add(new MapGraph(length+1));
            }
            

            // Truncating cast: 2.5 per chunk over 3 chunks gives (1.5 * 3) = 4 branches.
            var totalBranches = (int)((averageBranchesPerChunk - 1) * chunkArray.Length);

            //attempt graph manipulation as much as needed
            var numManipulations = 0;
            while (totalBranches > 0)
            {
                if (!baseGraphs.Any(map => map.width < maximumGraphWidth)) { break; }
                var selectedIndex = Random.Range(0, baseGraphs.Count);
                if (baseGraphs[selectedIndex].width < maximumGraphWidth)
                {
                    // The branch length is drawn from minimumBranchLength + 1 up to, but
                    // excluding, the smaller of maximumBranchLength + 1 and the chunk's length;
                    // defaults give 2 to 4.
                    var branchLength = Random.Range(minimumBranchLength + 1, Mathf.Min(maximumBranchLength + 1, baseGraphs[selectedIndex].length));
                    // A coin flip is passed as Mutate's second argument.
                    baseGraphs[selectedIndex].Mutate(branchLength, Random.value < 0.5f);
                    totalBranches--;
                }
                numManipulations++;
                // The attempt count caps the loop at about a hundred tries, since tries on
                // full-width chunks use up no branch.
                if(numManipulations > 100) { break; }
            }
            return baseGraphs;
        }


        /// <summary>
        /// Breadth-first from the start node builds rows; each row is spread along its tilt around
        /// its centre, then each node gets random jitter.
        /// </summary>
        private Dictionary<MapNode, LocatedNode> GenerateLocatedNodeDictionary(int actDepth)
        {
            Dictionary<MapNode, LocatedNode> output = new Dictionary<MapNode, LocatedNode>();
            var currentRow = new List<MapNode>() { MapGraphByAct[actDepth].startNode }; //We're going to perform a breadth-first search to essentially get each row of the graph

            var rowNumber = 0;
            // Both series hold one entry per graph length, and rowNumber indexes them, so the row
            // count must not exceed the graph length.
            var tiltSeries = GenerateTiltSeries(actDepth);
            var centerPositions = GenerateCenterPositions(tiltSeries);
            while (currentRow.Count > 0)
            {
                var rowPositions = GenerateRowPositions(currentRow.Count, centerPositions[rowNumber], tiltSeries[rowNumber]);

                List<MapNode> nextRow = new List<MapNode>();
                var rowIndex = 0;
                foreach (var mapNode in currentRow)
                {
                    //add new nodes to nextrow if they aren't already present
                    foreach (var nextNode in mapNode.nextNodes)
                    {
                        // A child shared by several parents is added once, in the order its first
                        // parent is visited.
                        if (!nextRow.Contains(nextNode))
                        {
                            nextRow.Add(nextNode);
                        }
                    }

                    // Row positions are 2D; Z comes only from the jitter vector.
                    Vector3 position = new Vector3(rowPositions[rowIndex].x, rowPositions[rowIndex].y) + GenerateRandomPositionSpreadVector();

                    // Index assignment overwrites, so a node met in two rows keeps the position
                    // from the later row.
                    output[mapNode] = new LocatedNode(mapNode, position, nodeEncounterInfo[mapNode], rowNumber);

                    rowIndex += 1;
                }

                currentRow = nextRow;
                rowNumber += 1;
            }

            return output;
        }


        private void GenerateEncounterInfoDictionary(Dictionary<MapNode, EncounterType> dict,int actDepth)
        {
            if (legacyMapGen)
            {
                Debug.LogError("No longer supported");
            }
            else
            {
                // TryAdd leaves any existing entry for a node untouched.
                MapGraphByAct[actDepth].GenerateEncounterDictionaryFromNodes().ForEach(kvp => { dict.TryAdd(kvp.Key, kvp.Value); });
            }
        }

        public MapNode GetLastSelectedMapNode()
        {
            return mapDataByAct[CardSetManager.Instance.cardRewardManager.currentAct.actDepth].lastSelecetedMapNode;
        }

        /// <summary>
        /// Get the start node.
        /// </summary>
        public MapNode GetStartMapNode()
        {
            // Takes any node and follows index 0 of previousNodes until it reaches the start node,
            // so every other node must have a previous node.
            MapNode ret = mapDataByAct[CardSetManager.Instance.cardRewardManager.currentAct.actDepth].locatedNodes.ElementAt(0).Key;
            while (!ret.IsStartNode())
            {
                ret = ret.previousNodes[0];
            }
            return ret;
        }

        public LocatedNode MapNodeToLocatedNode(MapNode mapNode)
        {
            return mapDataByAct[CardSetManager.Instance.cardRewardManager.currentAct.actDepth].locatedNodes[mapNode];
        }

        public bool WasNodeVisted(MapNode node)
        {
            // Checks the current act's visited set by reference.
            return mapDataByAct[CardSetManager.Instance.cardRewardManager.currentAct.actDepth].playerPathNodes.Contains(node);
        }

        public void OnSelectMapNode(MapNode mapNode)
        {
            mapDataByAct[CardSetManager.Instance.cardRewardManager.currentAct.actDepth].lastSelecetedMapNode = mapNode;
            // The path is a HashSet, so selecting a node twice records it once.
            mapDataByAct[CardSetManager.Instance.cardRewardManager.currentAct.actDepth].playerPathNodes.Add(mapNode);
        }

        // These functions are to "bend" the shape of the map at the row level.
        // This is done by generating a series of vectors that represent the direction of each row.
        // The vectors start at zero, go to positive (or negative) X, come back down to zero, then start curving negatively (or positively) Y.
        private Vector2[] GenerateTiltSeries(int actDepth)
        {
            //determine curve in degrees
            var degreesSeries = new float[MapGraphByAct[actDepth].length];        
            // The bend magnitude lies between the configured minimum and maximum, with a random
            // sign.
            var bendSpreadDegrees = Random.Range(minimumTotalBendSpreadDegrees, maximumTotalBendSpreadDegrees) * (Random.value < 0.5f ? 1 : -1);

            for (int i = 0; i < degreesSeries.Length; i++)
            {
                // Rises linearly from 0 on the first row to the full bend on the last; with 11
                // rows and 30°, row 5 gets 15° before jitter.
                degreesSeries[i] = bendSpreadDegrees * i / (degreesSeries.Length - 1);
                degreesSeries[i] += Random.Range(-bendSpreadRandomizationDegrees, bendSpreadRandomizationDegrees);
            }

            //draw curve
            var vectorSeries = new Vector2[degreesSeries.Length];
            for (int i = 0; i < vectorSeries.Length; i++)
            {
                // Degrees convert to radians, and (cos, sin) is the unit direction each row is
                // laid along.
                float x = Mathf.Cos(2 * Mathf.PI / 360.0f * degreesSeries[i]);
                float y = Mathf.Sin(2 * Mathf.PI / 360.0f * degreesSeries[i]);

                vectorSeries[i] = new Vector2(x, y);
            }

            return vectorSeries;
        }

        private Vector2[] GenerateCenterPositions(Vector2[] tiltSeries)
        {
            var positions = new Vector2[tiltSeries.Length];
            positions[0] = new Vector2(0.0f, 0.0f);
            for (int i = 1; i < positions.Length; i++)
            {
                var previousCenter = positions[i - 1];
                // Perpendicular turns a vector 90° counterclockwise, so at 0° tilt (1,0) the next
                // centre steps straight up; averaging two neighbouring tilts smooths the turn, and
                // the average is slightly shorter than 1 when they differ.
                var currentCenter = Vector2.Perpendicular((tiltSeries[i - 1] + tiltSeries[i]) / 2);
                // Step length is nodeVerticalSpacing times scale.
                positions[i] = previousCenter + currentCenter * nodeVerticalSpacing * scale;
            }
            return positions;
        }

        private Vector2[] GenerateRowPositions(int count, Vector2 centerPosition, Vector2 tilt)
        {
            var positions = new Vector2[count];

            // Centres the row: 3 nodes at spacing 1 start at -1, giving offsets -1, 0, 1 along the
            // tilt.
            var startPosition = (count - 1) * -(nodeHorizontalSpacing * scale) / 2;
            // One random shift along the tilt, shared by the whole row.
            var rowOffset = Random.value * (rowPositionSpreadHorizontal * scale) * (Random.value < 0.5f ? 1 : -1);
            // A local of the same name shadows the field, so the field is read through this; the
            // shift runs across the row direction.
            var rowPositionSpreadVertical = Random.value * (this.rowPositionSpreadVertical * scale) * (Random.value < 0.5f ? 1 : -1);
            for (int i = 0; i < positions.Length; i++)
            {
                positions[i] = centerPosition + tilt * startPosition;
                positions[i] += tilt * rowOffset;
                positions[i] += Vector2.Perpendicular(tilt) * rowPositionSpreadVertical;
                startPosition += nodeHorizontalSpacing * scale;
            }

            return positions;
        }

        private Vector3 GenerateRandomPositionSpreadVector()
        {
            // A uniform angle and uniform radius place more points near the centre than an even
            // spread over the disc would.
            var spreadAngle = Random.value * 360;
            var spreadLength = Random.value * nodePositionSpread * scale;
            var spreadLengthZ = (Random.value - 0.8f)*nodePositionZSpread * scale;
            var spreadX = Mathf.Cos(spreadAngle * Mathf.Deg2Rad) * spreadLength;
            var spreadY = Mathf.Sin(spreadAngle * Mathf.Deg2Rad) * spreadLength;
            var spreadZ = spreadLengthZ;
            var spread = new Vector3(spreadX, spreadY,spreadZ);
            return spread;
        }

        /// <summary>
        /// Call after generating a map to replace the first encounter of each path with one that gives a reward.
        /// </summary>
        public void ReplaceStartingCombatEncountersWithRewards(int countPerBranch = 2, int actDepth = 0)
        {
            if (MapGraphByAct.ContainsKey(actDepth))
            {
                // Updates the graph when one exists for this act, then the located-node view
                // below.
                MapGraphByAct[actDepth].SubstituteFirstFewCombatEncounters(EncounterType.Type.Combat_RewardOnly, countPerBranch);
            }
            Dictionary<MapNode, LocatedNode> unpackedNodes = mapDataByAct[actDepth].locatedNodes;
            MapNode start = unpackedNodes.Keys.First(node => node.IsStartNode());

            // The located-node copy is updated recursively from the start node, counting
            // countPerBranch nodes per branch.
            MapGraph.SubstituteFirstFewCombatEncountersRecursive(unpackedNodes, unpackedNodes[start], EncounterType.Type.Combat_RewardOnly, countPerBranch);
            // Objects are respawned for the current act, whatever actDepth was changed.
            InstatiateMapGameobjects(mapDataByAct);
        }


        /// <summary>
        /// Call after generating a map to add a heal node to the center of the map
        /// </summary>
        public void AddHealNodeHalfway(int actDepthToApply = 0)
        {
            Dictionary<MapNode, LocatedNode> map = mapDataByAct[actDepthToApply].locatedNodes;
            MapNode start = map.Keys.First(node => node.IsStartNode());
            // The heal target is searched after a random next node of the first nexus after the
            // start.
            MapNode middleNexus = MapGraph.NextNexusNode(start, start, false);

            MapNode middleCombat = middleNexus.nextNodes[UnityEngine.Random.Range(0, middleNexus.nextNodes.Count)];
            
            // Only nodes of the listed types may become a heal node; layer 3 and layer 10 are the
            // bounds passed to the swap.
            MapGraph.SwapRandomNodeAfter(map, map[middleCombat], EncounterType.Type.Heal, possibleOriginalNodes: new List<EncounterType.Type>() { EncounterType.Type.Combat, EncounterType.Type.EliteCombat, EncounterType.Type.ShapeSwap, EncounterType.Type.CardDuplicate, EncounterType.Type.Astral_Item, EncounterType.Type.Astral_Card },
                minLayer: 3, maxLayer: 10);
        }


        /// <summary>
        /// Rids all elites encounters from a provided map.
        /// </summary>
        public void RemoveAllEliteEncounters(MapGraph mapGraph)
        {
            // Changes encounter types in place on the given graph.
            foreach(MapNode node in mapGraph.AllNodes())
            {
                if(node.encounter.type == EncounterType.Type.EliteCombat)
                {
                    node.encounter.type = EncounterType.Type.Combat;
                }
            }
        }

        /// <summary>
        /// Graph-level variant used by Calculate before located nodes exist; the int overload does
        /// the same swap on located data.
        /// </summary>
        public void AddAstralNodeHalfway(MapGraph mapGraph)
        {
            MapNode start = mapGraph.startNode;
            MapNode middleNexus = MapGraph.NextNexusNode(start, start, false);
            // The integer Random.Range excludes its upper bound, so any next node of the first
            // nexus can be chosen.
            MapGraph.SwapRandomNodeAfter(middleNexus.nextNodes[UnityEngine.Random.Range(0, middleNexus.nextNodes.Count)], EncounterType.Type.Astral_Master, possibleOriginalNodes: new List<EncounterType.Type>() { EncounterType.Type.Combat, EncounterType.Type.EliteCombat, EncounterType.Type.Heal },
                minLayer: -1, maxLayer: 10);
        }


        /// <summary>
        /// Call after generating a map to add an astral node to the center of the map
        /// </summary>
        public void AddAstralNodeHalfway(int actDepthToApply = 0)
        {
            Dictionary<MapNode, LocatedNode> map = mapDataByAct[actDepthToApply].locatedNodes;
            MapNode start = map.Keys.First(node => node.IsStartNode());
            MapNode middleNexus = MapGraph.NextNexusNode(start, start, false);

            MapNode middleCombat = middleNexus.nextNodes[UnityEngine.Random.Range(0, middleNexus.nextNodes.Count)];

            MapGraph.SwapRandomNodeAfter(map, map[middleCombat], EncounterType.Type.Astral_Master, possibleOriginalNodes: new List<EncounterType.Type>() { EncounterType.Type.Combat, EncounterType.Type.EliteCombat, EncounterType.Type.Heal },
                minLayer: -1, maxLayer: 10);
        }


        public void ApplyNodeReplacement(EncounterType.Type originalType, EncounterType.Type newType, int actDepthToApply = 0, int minDepth = 0, int maxDepth = 999)
        {
            // A single (original, replacement) pair is passed with no definition, and maxDepth is
            // forwarded as the depth bound.
            MapGraphByAct[actDepthToApply].ApplySubstitutions(new() {
                (originalType,newType) }, null, maxDepth);
        }

        private SpawnedMapNode lastHoveredMapNode;
        
        public void OnMapNodeHovered(SpawnedMapNode node,bool allowAutoScrolling = false)
        {
            // Calls that disallow auto-scrolling forget the last hovered node, so a later allowed
            // hover of the same node still scrolls.
            if (!allowAutoScrolling)
            {
                lastHoveredMapNode = null;
                return;
            }

            // Hovering the same node again does not scroll again.
            if(node == lastHoveredMapNode) { return; }
            lastHoveredMapNode = node;

            Vector3 pos = node.gameObject.transform.position;
            pos.z = 0;
            // Depth is dropped and y shifted down 0.52; a node more than 2.7 from the origin
            // scrolls the map forward if above, back if below, subject to ScrollMap's cooldown.
            pos.y -= 0.52f;

            if (pos.magnitude > 2.7f)
            {
                ScrollMap(pos.y > 0);
            }
        }

        [Serializable]
        public class MapData
        {
            /// <summary>
            /// Graph nodes mapped to their positioned wrappers; keys are matched by reference.
            /// </summary>
            public Dictionary<MapNode, LocatedNode> locatedNodes = new();
            public MapNode lastSelecetedMapNode = null;
            public HashSet<MapNode> playerPathNodes = new HashSet<MapNode>();

            public int CountByType(EncounterType.Type encounterType)
            {
                int output = 0;
                // Counts the visited nodes of one act whose encounter has the given type.
                playerPathNodes.ForEach(playerNode => { if (playerNode.encounter.type == encounterType) { output++; }});
                return output;
            }

            /// <summary>
            /// Sums the same count over every act.
            /// </summary>
            public static int CountByType(Dictionary<int, MapData> dataByAct, EncounterType.Type encounterType)
            {
                int output = 0;
                dataByAct.Values.ForEach(mapData => 
                    mapData.playerPathNodes.ForEach(playerNode => 
                        { if (playerNode.encounter.type == encounterType) { output++;}}));
                return output;
            }

            /// <summary>
            /// References between nodes become integer ids, since object links between map nodes
            /// cannot be written as they are.
            /// </summary>
            [System.Serializable]
            /// <summary>
            /// simplified arrangement of this class that can be serialized by ES3.
            /// </summary>
            public class PackedData
            {
                [ES3Serializable]
                private Dictionary<MapNode.PackedMapNode, LocatedNode> packedNodes = new();
                [ES3Serializable]
                private MapNode.PackedMapNode lastSelectedMapNode;
                [ES3Serializable]
                public HashSet<MapNode.PackedMapNode> playerPathNodes = new();
                public static Dictionary<int, PackedData> Pack(Dictionary<int, MapData> unpackedDataByAct)
                {
                    Dictionary<int, PackedData> packedData = new(unpackedDataByAct.Count);
                    unpackedDataByAct.ForEach(a => { packedData.Add(a.Key, Pack(a.Value)); });
                    return packedData;
                }

                /// <summary>
                /// Ids are handed out from 0 in the order the located nodes are enumerated, then
                /// every node and path entry is packed against that id table.
                /// </summary>
                public static PackedData Pack(MapData unpackedData)
                {
                    PackedData output = new PackedData();
                    int idsGiven = 0;

                    //dictionary of packed ids to map nodes so that node links can be resotred
                    Dictionary<MapNode, int> nodeTracker = new();

                    //log all nodes
                    foreach(MapNode node in unpackedData.locatedNodes.Keys)
                    {
                        if (!nodeTracker.TryGetValue(node, out int id))
                        {
                            nodeTracker.Add(node, idsGiven);
                            id = idsGiven;
                            idsGiven++;
                        }
                    }

                    //pack node structure
                    foreach(KeyValuePair<MapNode, LocatedNode> kvp in unpackedData.locatedNodes)
                    {
                        MapNode key = kvp.Key;
                        LocatedNode value = kvp.Value;
                        MapNode.PackedMapNode packedKey = key.Pack(nodeTracker);
                        

                        // The LocatedNode object itself is stored, not a copy; its node field is
                        // replaced when unpacking.
                        output.packedNodes.Add(packedKey, value);
                    }

                    //pack selected node
                    if (unpackedData.lastSelecetedMapNode != null)
                    {
                        // A missing selection is stored as id -1, which Unpack reads back as null.
                        output.lastSelectedMapNode = unpackedData.lastSelecetedMapNode.Pack(nodeTracker);
                    }
                    else { output.lastSelectedMapNode = new MapNode.PackedMapNode() { selfID = -1 }; }

                    //pack path nodes
                    foreach (MapNode node in unpackedData.playerPathNodes)
                    {
                        // Path nodes are packed through the same id table, so they must be located
                        // nodes of this act.
                        output.playerPathNodes.Add(node.Pack(nodeTracker));
                    }

                    return output;
                }

                public static Dictionary<int, MapData> UnpackByAct(Dictionary<int, PackedData> packedDataByAct)
                {
                    Dictionary<int, MapData> packedData = new(packedDataByAct.Count);
                    packedDataByAct.ForEach(a => { packedData.Add(a.Key, a.Value.Unpack()); });
                    return packedData;
                }

                /// <summary>
                /// Three passes: create an empty node per id, link next and previous lists by id,
                /// then attach each stored LocatedNode to its new node.
                /// </summary>
                public MapData Unpack()
                {
                    MapData output = new MapData();
                    Dictionary<int, MapNode> intIdsToMapNodes = new();

                    //create references for unpacking the map node linkage first
                    foreach(KeyValuePair<MapNode.PackedMapNode, LocatedNode> packedNodePair in packedNodes)
                    {
                        LocatedNode locatedNode = packedNodePair.Value;
                        MapNode.PackedMapNode packedNode = packedNodePair.Key;
                        // All nodes exist before any links are made, so a link can point to an id
                        // regardless of order; a repeated id throws on Add.
                        MapNode unpackedMapNode = new();
                        intIdsToMapNodes.Add(packedNode.selfID,  unpackedMapNode);
                    }

                    //unpack map node linkage
                    foreach (KeyValuePair<MapNode.PackedMapNode, LocatedNode> packedNodePair in packedNodes)
                    {
                        LocatedNode locatedNode = packedNodePair.Value;
                        MapNode.PackedMapNode packedNode = packedNodePair.Key;
                        MapNode unpackedMapNode = intIdsToMapNodes[packedNode.selfID];

                        //unpack next and previous lists by id linkaged to map node
                        List<MapNode> nextNodes = new();
                        List<MapNode> previousNodes = new();
                        // An id with no packed node throws KeyNotFoundException here.
                        packedNode.nextNodes.ForEach(id => { nextNodes.Add(intIdsToMapNodes[id]);});
                        packedNode.previousNodes.ForEach(id => { previousNodes.Add(intIdsToMapNodes[id]); });
                       

                        //set as unpacked next and previous
                        unpackedMapNode.nextNodes = nextNodes;
                        unpackedMapNode.previousNodes = previousNodes;
                    }

                    //unpack locatedNodes to the dictionary using matched references
                    foreach (KeyValuePair<MapNode.PackedMapNode, LocatedNode> packedNodePair in packedNodes)
                    {
                        LocatedNode locatedNode = packedNodePair.Value;
                        MapNode.PackedMapNode packedNode = packedNodePair.Key;
                        MapNode unpackedMapNode = intIdsToMapNodes[packedNode.selfID];


                        // Rewrites the stored LocatedNode, so this PackedData and the returned
                        // MapData share those objects.
                        locatedNode.node = unpackedMapNode;
                        output.locatedNodes.Add(unpackedMapNode, locatedNode);
                    }

                    //unpack last selected
                    if (lastSelectedMapNode.selfID != -1) { output.lastSelecetedMapNode = intIdsToMapNodes[lastSelectedMapNode.selfID]; }
                    else { output.lastSelecetedMapNode = null; }


                    //unpack path nodes
                    foreach (MapNode.PackedMapNode packedPathNode in playerPathNodes)
                    {
                        // Path ids with no matching node are dropped rather than failing.
                        if (intIdsToMapNodes.ContainsKey(packedPathNode.selfID)){
                            output.playerPathNodes.Add(intIdsToMapNodes[packedPathNode.selfID]);}
                    }

                    return output;
                }

            }
        }
        
    }
}
