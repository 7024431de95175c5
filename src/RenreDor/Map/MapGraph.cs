using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sirenix.Utilities;
using RenreDor.Shared;
using UnityEngine;
using Random = UnityEngine.Random;

namespace RenreDor.Map
{
    public class MapGraph
    {
        public int length;
        public int width;

        public MapNode startNode;
        public MapNode endNode;

        public MapGraph(int length = 10)
        {
            this.length = length;

            startNode = new MapNode();
            var currentNode = startNode;
            for (var i = 0; i < length - 1; i++)
            {
                var map = new MapNode();
                map.AddPrevious(currentNode, true);
                currentNode.AddNext(map, true);
                currentNode = map;
            }
            endNode = currentNode;
            OnAfterMapChanged();
        }

        /// <summary>
        /// This method mutates the map. It randomly chooses a starting node, then walks branchLength nodes further
        /// and adds a fork between those two nodes. The length of fork is determined by branchLength.
        /// </summary>
        public void Mutate(int branchLength = 3, bool addFromRight = true)
        {
            // The fork start is picked from 0 to length - branchLength - 1, since Range excludes
            // its upper bound. This keeps the fork end inside the map. branchLength must be
            // smaller than length or the range is empty.
            var randomNode = Random.Range(0, length - branchLength);
            var endNode = randomNode + branchLength;
            var currentNode = 0;

            var currentSearchNode = startNode;
            while (currentNode < randomNode)
            {
                // Following the outermost edge toward the side being added keeps the new fork
                // outside the existing ones.
                currentSearchNode = addFromRight
                    ? currentSearchNode.nextNodes.Last()
                    : currentSearchNode.nextNodes.First();
                currentNode++;
            }

            var startingFork = currentSearchNode;
            while (currentNode < endNode)
            {
                if (currentSearchNode.nextNodes.Count == 0) // Map is broken for some reason
                    Debug.Log("Map node count is zero on current node!");
                currentSearchNode = addFromRight
                    ? currentSearchNode.nextNodes.Last()
                    : currentSearchNode.nextNodes.First();
                currentNode++;
            }

            var endingFork = currentSearchNode;
            currentSearchNode = startingFork;

            // Adds branchLength - 1 new nodes so the new path spans branchLength steps, the same
            // as the walked segment. Example: branchLength 3 adds 2 nodes between the two fork
            // ends.
            for (var i = 0; i < branchLength - 1; i++)
            {
                var map = new MapNode();
                map.AddPrevious(currentSearchNode, addFromRight);
                currentSearchNode.AddNext(map, addFromRight);
                currentSearchNode = map;
            }

            currentSearchNode.AddNext(endingFork, addFromRight);
            endingFork.AddPrevious(currentSearchNode, addFromRight);

            OnAfterMapChanged();
        }

        /// <summary>
        /// Add another MapGraph to the end of this one.
        /// </summary>
        /// <param name="other"></param>
        public void Append(MapGraph other)
        {
            // Add OTHER map begin nodes as next nodes to OUR end
            foreach (var firstNext in other.startNode.nextNodes)
            {
                endNode.nextNodes.Add(firstNext);
                firstNext.ClearPrevious();
                firstNext.AddPrevious(endNode, true);
            }

            if (other.startNode != other.endNode)
                endNode = other.endNode;

            // Example: 10 + 5 - 1 gives 14, because the other map's start node is not kept.
            length += other.length - 1;
            OnAfterMapChanged();
        }

        /// <summary>
        /// Combine the specified maps into a single MapGraph.
        /// </summary>
        /// <param name="maps"></param>
        public static MapGraph Combine(IEnumerable<MapGraph> maps)
        {
            if (maps.Count() == 0)
                return null;

            // Starting from a single-node map means each appended map's start node is dropped. The
            // result has one node before the first map's content.
            var result = new MapGraph(1);
            foreach (var map in maps)
            {
                result.Append(map);
            }

            return result;
        }

        /// <summary>
        /// Returns a list of MapNodes by depth. The first list contains the startNode. The last list contains the endNode.
        ///
        /// All of the MapNodes reachable from the startNode are included.
        /// </summary>
        List<List<MapNode>> CalculateNodesByDepth()
        {
            var nodesByDepth = new List<List<MapNode>>();

            var currentDepthNodes = new List<MapNode>() { startNode };
            nodesByDepth.Add(currentDepthNodes);

            // The walk stops once the end node opens a depth, so this assumes every branch merges
            // back into the end node before or at that depth.
            while (currentDepthNodes.Count > 0 && currentDepthNodes[0] != endNode)
            {
                var nextDepthNodes = new List<MapNode>();
                foreach (var currentNode in currentDepthNodes)
                {
                    foreach (var next in currentNode.nextNodes)
                    {
                        if (!nextDepthNodes.Contains((next)))
                            nextDepthNodes.Add(next);
                    }
                }
                currentDepthNodes = nextDepthNodes;
                nodesByDepth.Add(currentDepthNodes);
            }

            return nodesByDepth;
        }

        /// <summary>
        /// Returns a list of counts of MapNodes at each depth.
        /// </summary>
        private List<int> CalculateWidths()
        {
            var widths = new List<int>();

            foreach (var nodeDepthList in CalculateNodesByDepth())
            {
                widths.Add(nodeDepthList.Count);
            }

            return widths;
        }

        /// <summary>
        /// Calculates depth from a given node. Will return -1 if the end of this MapGraph is hit before the target.
        /// Starts at one, so that adjacent will always be 1.
        /// </summary>
        /// <param name="start">Which node to start from</param>
        /// <param name="check">Which node to determine depth of</param>
        public static int CalculateDepth(MapNode start, MapNode check)
        {
            var currentDepthNodes = new List<MapNode>() { start };
            var depth = 0;

            // Depth counts from 1 for direct successors. -1 is returned when the walk reaches a
            // frontier whose first node is an end node without having found check.
            while (currentDepthNodes.Count > 0 && !currentDepthNodes[0].IsEndNode())
            {
                var nextDepthNodes = new List<MapNode>();
                foreach (var currentNode in currentDepthNodes)
                {
                    foreach (var next in currentNode.nextNodes)
                    {
                        if (!nextDepthNodes.Contains((next)))
                            nextDepthNodes.Add(next);
                    }
                }

                currentDepthNodes = nextDepthNodes;
                depth++;

                if (currentDepthNodes.Contains(check))
                    return depth;
            }

            return -1;
        }

        /// <summary>
        /// Returns a list of indexes indicating which index in CalculateNodesByDepth() has only one node in the list.
        /// </summary>
        private List<int> CalculateChokePoints()
        {
            var chokepoints = new List<int>();
            var widths = CalculateWidths();
            for (var i = 0; i < widths.Count; i++)
            {
                if (widths[i] == 1)
                    chokepoints.Add(i);
            }

            return chokepoints;
        }

        private int CalculateMaxWidth()
        {
            return CalculateWidths().Max();
        }

        private void OnAfterMapChanged()
        {
            width = CalculateMaxWidth();
        }

        /// <summary>
        /// Takes a start node, and a direction (left/right). Returns the node that is currently adjacent to the provided
        /// node in the chosen direction. May be an end node, or may be a node above/below or hidden by the start node.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="moveLeft">Search for nodes in the left direction</param>
        public static MapNode GetAdjacentNode(MapNode start, bool moveLeft = true)
        {
            // Step 1: Find the closest left node from the current node.
            // (Don't go all the way to the left, we might be in a fork)
            var horizontalIndex = 0;
            MapNode from = null;
            var search = start;
            // Climbs backwards while the node we came from is the outermost child in the chosen
            // direction. Each step up lowers horizontalIndex, so a fork with a sibling on that
            // side is where the climb stops.
            while (from == null || search.nextNodes[moveLeft ? 0 : (search.nextNodes.Count - 1)] == from)
            {
                // If we are at the start of the map, return null.
                if (search.IsStartNode())
                    return null;

                from = search;
                search = moveLeft ? search.previousNodes.First() : search.previousNodes.Last();

                horizontalIndex--;
            }

            // Set search to the nodes below from the original search
            var nextNodesFrom = search.nextNodes.ToList();

            if (moveLeft)
                nextNodesFrom.Reverse();

            var foundSearchAndFrom = false;

            // This should either use "from" and "search" to find the next node we want to search from,
            // or it should mark that we should proceed deeper into the search
            foreach (var nextNode in nextNodesFrom)
            {
                // Because of the reverse above, children are scanned toward the requested side.
                // The sibling directly after from becomes the new search node, one level back
                // down.
                if (nextNode == from)
                {
                    foundSearchAndFrom = true;
                    continue;
                }

                if (foundSearchAndFrom)
                {
                    search = nextNode;
                    horizontalIndex++;
                    break;
                }
            }

            // Step 2: Search until we get back to our original depth
            // keep going to the closest node each layer deeper as we search and count our offset
            while (horizontalIndex < 0)
            {
                search = moveLeft ? search.nextNodes.Last() : search.nextNodes.First();

                horizontalIndex++;
            }

            // When we return this node, we will be adjacent to the original node
            return search;
        }

        public IEnumerable<MapNode> AllNodes()
        {
            var currentDepthNodes = new List<MapNode>() { startNode };
            var nextDepthNodes = new List<MapNode>();

            while (currentDepthNodes.Count > 0)
            {
                foreach (var currentNode in currentDepthNodes)
                {
                    yield return currentNode;
                    foreach (var next in currentNode.nextNodes)
                    {
                        if (!nextDepthNodes.Contains(next))
                            nextDepthNodes.Add(next);
                    }
                }

                currentDepthNodes = nextDepthNodes;
                nextDepthNodes = new List<MapNode>();
            }
        }

        public IEnumerable<(MapNode node, int depth)> AllNodesWithDepth()
        {
            var currentDepthNodes = new List<MapNode>() { startNode };
            var nextDepthNodes = new List<MapNode>();
            var depth = 0;

            while (currentDepthNodes.Count > 0)
            {
                foreach (var currentNode in currentDepthNodes)
                {
                    yield return (currentNode, depth);
                    foreach (var next in currentNode.nextNodes)
                    {
                        if (!nextDepthNodes.Contains(next))
                            nextDepthNodes.Add(next);
                    }
                }

                currentDepthNodes = nextDepthNodes;
                nextDepthNodes = new List<MapNode>();
                depth++;
            }
        }

        /// <summary>
        /// Generates a dictionary that encompasses all nodes in the map and their encounter type.
        /// Useful for giving each position in the graph an encounter type.
        /// </summary>
        public Dictionary<MapNode, EncounterType> GenerateEncounterDictionaryFromNodes()
        {
            var encounterDict = new Dictionary<MapNode, EncounterType>();
            foreach (var node in AllNodes())
            {
                encounterDict[node] = node.encounter;
            }

            return encounterDict;
        }

        public Dictionary<MapNode, EncounterType> SelectEncounterTypes(EncounterMapSpecification mapSpecification)
        {
            var bestEncounterDict = new Dictionary<MapNode, EncounterType>();
            var bestEncounterScore = float.MaxValue;

            // For each iteration... generate an encounter dict
            for (var iteration = 0; iteration < mapSpecification.balancingParameters.entireMapGenerationIterations; iteration++)
            {
                var encounterDict = new Dictionary<MapNode, EncounterType>();

                foreach (var rule in mapSpecification.encounterRules)
                {
                    SelectEncounterTypesForRule(mapSpecification, rule, encounterDict);
                }

                // Calculate the final map fitness and compare it to our best score
                var encounterDictFitness = CalculateEntireMapFitness(mapSpecification, encounterDict);
                if (encounterDictFitness < bestEncounterScore)
                {
                    bestEncounterDict = encounterDict;
                    bestEncounterScore = encounterDictFitness;
                }
            }

            Debug.Log("Final Map Calculated");
            return bestEncounterDict;
        }

        public static IEnumerable<MapNode> AllNodesReachableFrom(MapNode initialNode)
        {
            var currentDepthNodes = new List<MapNode>() { initialNode };
            var nextDepthNodes = new List<MapNode>();

            while (currentDepthNodes.Count > 0)
            {
                foreach (var currentNode in currentDepthNodes)
                {
                    foreach (var next in currentNode.nextNodes)
                    {
                        if (!nextDepthNodes.Contains(next))
                        {
                            nextDepthNodes.Add(next);
                            yield return next;
                        }
                    }
                }

                currentDepthNodes = nextDepthNodes;
                nextDepthNodes = new List<MapNode>();
            }
        }

        private void SelectEncounterTypesForRule(EncounterMapSpecification mapSpecification, EncounterMapSpecification.EncounterMapRule rule, Dictionary<MapNode, EncounterType> nodes)
        {
            var encounterWeights = rule.GetEncounterWeights();

            var encounterBag = new WeightedRandomSequence<EncounterType>(encounterWeights, mapSpecification.balancingParameters.randDefaultPoolSize,
                mapSpecification.balancingParameters.randPoolInjectionSize, mapSpecification.balancingParameters.randMinimumPoolSize);
            var range = rule.range;

            // Single-node depths are treated as choke points and assigned as one group.
            // Consecutive multi-node depths are collected into one fork group, which closes at the
            // next choke point.
            var nodesByDepth = CalculateNodesByDepth();

            var noPathNodes = new List<MapNode>();
            var pathNodeLists = new List<List<MapNode>>();
            var tempPathNodesList = new List<MapNode>();
            var totalNodeCount = 0;

            // Build all of your node lists
            for (var depth = 0; depth < nodesByDepth.Count; depth++)
            {
                var shouldApply = range.ShouldApply(depth);

                // Depending on whether we're looking at a fork or not, add to the appropriate buffer
                if (nodesByDepth[depth].Count == 1)
                {
                    // Add our tempPathNodes to the list (procs if we're at the end of a fork)
                    if (tempPathNodesList.Count > 0)
                    {
                        totalNodeCount += tempPathNodesList.Count;
                        pathNodeLists.Add(tempPathNodesList);
                        tempPathNodesList = new List<MapNode>();
                    }

                    // Add the no path node
                    if (shouldApply)
                    {
                        var noPathNode = nodesByDepth[depth].First();
                        // Nodes already assigned by earlier rules are left out, so earlier rules
                        // take priority.
                        if (!nodes.ContainsKey(noPathNode))
                        {
                            noPathNodes.Add(nodesByDepth[depth].First());
                            totalNodeCount++;
                        }
                    }
                }
                else
                {
                    if (shouldApply)
                    {
                        tempPathNodesList.AddRange(nodesByDepth[depth].Where(mapNode => !nodes.ContainsKey(mapNode)));
                    }
                }
            }
            // Add any remaining tempPathNodesList nodes
            if (tempPathNodesList.Count > 0)
            {
                totalNodeCount += tempPathNodesList.Count;
                pathNodeLists.Add(tempPathNodesList);
            }

            // Draw all of the encounters
            var encounters = new List<EncounterType>();
            // Extra encounters are drawn beyond the node count so the balancing step has spare
            // choices. The average score uses all drawn encounters.
            encounters.AddRange(encounterBag.Pop(totalNodeCount + mapSpecification.balancingParameters.unusedEncounterRollsCount).ToList());

            // Get the average fitness function
            var totalFitness = totalScore(mapSpecification, encounters);
            // encounters.Count is zero only when nothing is drawn. In that case the average is
            // NaN.
            var averageFitness = totalFitness / encounters.Count;

            // Build the dictionary of newNodes, for when we calculate the path fitness
            var newNodes = new Dictionary<MapNode, EncounterType>();

            // Map the encounters to the selected nodes
            var selectedNoPathEncounters = SelectRandomEncountersCloseToAverage(mapSpecification, encounters, averageFitness, 
                noPathNodes.Count, mapSpecification.balancingParameters.chokePointBalanceIterations);
            for (var i = 0; i < selectedNoPathEncounters.Count; i++)
            {
                newNodes[noPathNodes[i]] = selectedNoPathEncounters[i];
                // Remove takes out the first equal entry, so used encounters are not handed to
                // later forks.
                encounters.Remove(selectedNoPathEncounters[i]);
            }

            // Now do each path, greedy methods if necessary (for each separate fork)
            foreach (var pathNodes in pathNodeLists)
            {
                if (pathNodes.Count == 0)
                    continue;

                // Build a lift of locked conditions, in the case that there is already a non-path node at the beginning or end
                var locksBefore = new List<MapNode>();
                var locksAfter = new List<MapNode>();

                foreach (var pathNode in pathNodes)
                {
                    foreach (var previousNode in pathNode.previousNodes)
                    {
                        if (noPathNodes.Contains(previousNode) && !locksBefore.Contains(previousNode))
                            locksBefore.Add(previousNode);
                    }
                    foreach (var nextNode in pathNode.nextNodes)
                    {
                        if (noPathNodes.Contains(nextNode) && !locksAfter.Contains(nextNode))
                            locksAfter.Add(nextNode);
                    }
                }

                // Select encounters that best balance the forks. Tho we're gonna do some shuffles to make sure that they're not in order
                var selectedEncounters = SelectRandomEncountersCloseToAverage(mapSpecification, encounters, averageFitness, 
                    pathNodes.Count, mapSpecification.balancingParameters.pathPoolBalanceIterations);
                for (var i = 0; i < selectedEncounters.Count; i++)
                {
                    newNodes[pathNodes[i]] = selectedEncounters[i];
                    encounters.Remove(selectedEncounters[i]);
                }

                var pathsContainingNodes = FindAllPathsContainingNodes(pathNodes);

                // Optimize the path by shuffling nodes until we hit a target iteration, or the fitness function goes to 0
                // Hill climbing method

                // measure the fitness of each path
                var selectedPathEncounters = new List<List<EncounterType>>();
                var bestPathFitness = float.MaxValue;
                for (var i = 0; i < mapSpecification.balancingParameters.pathBalanceIterations; i++)
                {
                    if (pathsContainingNodes.Count == 0)
                        break;

                    // Shuffle our selected path encounters, randomly set nodes (as a matter of time, we're only going to test
                    // specifically the selected paths rather than create a brand new array)
                    selectedEncounters = selectedEncounters.OrderBy(_ => Random.value).ToList();

                    for (var encounterIndex = 0; encounterIndex < selectedEncounters.Count; encounterIndex++)
                    {
                        newNodes[pathNodes[encounterIndex]] = selectedEncounters[encounterIndex];
                    }

                    var localPathEncounters = pathsContainingNodes
                        .Select(path => path.Select(node => newNodes[node]).ToList()).ToList();
                    var pathsWithLocks = new List<List<EncounterType>>();

                    // Get copies of this path, but with the "locked" nodes included first and last (so we can rule
                    // paths with multiple instances of the same encounter at the beginning and end as invalid)
                    foreach (var localEncounters in localPathEncounters)
                    {
                        var newLocalEncounters = new List<EncounterType>(localEncounters);
                        // Only the first lock on each side is added to the path. It lets the
                        // variety check see repeats across the fork boundary.
                        if (locksBefore.Count > 0)
                            newLocalEncounters.Insert(0, newNodes[locksBefore[0]]);
                        if (locksAfter.Count > 0)
                            newLocalEncounters.Add((newNodes[locksAfter[0]]));

                        pathsWithLocks.Add(newLocalEncounters);
                    }

                    var localPathEncountersFitness = CalculatePathsFitness(mapSpecification, pathsWithLocks);
                    if (localPathEncountersFitness < bestPathFitness)
                    {
                        bestPathFitness = localPathEncountersFitness;
                        // The kept lists come from the shuffle with the lowest fitness. They are
                        // written back below because newNodes holds the last shuffle, not the best
                        // one.
                        selectedPathEncounters = localPathEncounters;
                    }
                }

                // Now that the selection is confirmed, set those train nodes
                for (var k = 0; k < selectedPathEncounters.Count; k++)
                {
                    for (var j = 0; j < selectedPathEncounters[k].Count; j++)
                    {
                        newNodes[pathsContainingNodes[k][j]] = selectedPathEncounters[k][j];
                    }
                }
            }

            // Apply the changes to our dictionary
            foreach (var nodeToChange in newNodes.Keys)
            {
                nodes[nodeToChange] = newNodes[nodeToChange];
            }
        }

        /// <summary>
        /// Fitness of a set of paths: balance of the path scores plus penalties for repeated encounters
        /// and identical paths. Lower is better.
        /// </summary>
        private float CalculatePathsFitness(EncounterMapSpecification mapSpecification, List<List<EncounterType>> encounterSet, bool debug = false)
        {
            if (encounterSet.Count == 0)
                return 0;

            // The fitness of a balance is determined by how close the path with the highest overall balance value is
            // to the average total of the remaining paths. So, with this in mind, we want to look at the variance of our
            // set. Dont need to square root it because it doesnt matter for our comparisons
            var balanceFitness = 0f;
            var varietyFitness = 0f;

            var paths = new List<float>();
            for (var i = 0; i < encounterSet.Count; i++)
            {
                var scoreTotal = 0f;
                var clusterEncounters = encounterSet[i];
                for (var j = 0; j < clusterEncounters.Count; j++)
                {
                    scoreTotal += mapSpecification.CalculateEncounterScore(clusterEncounters[j].type);
                }
                paths.Add(scoreTotal);
            }
            var average = paths.Average();
            foreach (var path in paths)
            {
                balanceFitness += Mathf.Pow(path - average, 2);
            }

            var expectedFrequencies = mapSpecification.ExpectedEncounterFrequencies();

            foreach (var path in encounterSet)
            {
                var length = path.Count;

                for (var i = 0; i < length - 1; i++)
                {
                    var firstEncounters = path[i];
                    var secondEncounters = path[i + 1];

                    if (firstEncounters.type == secondEncounters.type)
                    {
                        // Rules dont allow for 2 in a row
                        if (!mapSpecification.varietyParameters.allowedTwoInARow.Contains(firstEncounters.type))
                        {
                            // The penalties grow by powers of ten. Identical paths outweigh
                            // triples, and triples outweigh doubles, before the weights are
                            // applied.
                            varietyFitness += 100000;
                            if (debug)
                                Debug.Log("double: " + firstEncounters.type.ToString());
                        }

                        // Rules dont allow for 3 in a row (nested 2 in a row)
                        if ((i < (length - 2)) && ((path[i + 2].type == firstEncounters.type) &&
                            !mapSpecification.varietyParameters.allowedThreeInARow.Contains(firstEncounters.type)))
                        {
                            varietyFitness += 1000000;
                            if (debug)
                                Debug.Log("triple: " + firstEncounters.type.ToString());
                        }
                    }
                }

                var encountersOnPath = path.Select(encounter => encounter.type).ToList();

                foreach (var otherPath in encounterSet)
                {
                    // Reference equality skips only the path itself. Each identical pair is
                    // counted twice, once from each side.
                    if (path == otherPath)
                        continue;

                    var encounters = otherPath.Select(encounter => encounter.type).ToList();

                    if (encountersOnPath.SequenceEqual(encounters))
                    {
                        if (debug)
                            Debug.Log("2 identical paths");
                        varietyFitness += 10000000;
                    }
                }
            }

            // Pump up the weight of the variety fitness so that we prioritize "don't use identical paths" over
            // "balance fitness"
            varietyFitness *= mapSpecification.varietyParameters.varietyWeight;
            balanceFitness *= mapSpecification.balancingParameters.balanceWeight;

            return balanceFitness + varietyFitness;
        }

        /// <summary>
        /// Whole-dictionary fitness method
        /// </summary>
        /// <param name="encounterDict"></param>
        private float CalculateEntireMapFitness(EncounterMapSpecification mapSpecification, Dictionary<MapNode, EncounterType> encounterDict, bool debug = false)
        {
            // Enumerates every start-to-end path with length - 1 steps. Nodes this run did not
            // assign are stripped so that only assigned encounters are scored.
            var paths = FindAllPathsFromNodeRecursive(startNode, 0, length - 1);
            foreach (var path in paths)
            {
                foreach (var node in new List<MapNode>(path))
                {
                    if (!encounterDict.ContainsKey(node))
                        path.Remove(node);
                }
            }

            var pathsEncounters = paths.Select(path => path.Select(node => encounterDict[node]).ToList()).ToList();
            return CalculatePathsFitness(mapSpecification, pathsEncounters, debug);
        }

        private MapNode pickNodeValueBiased(EncounterMapSpecification mapSpecification, List<MapNode> nodes, Dictionary<MapNode, EncounterType> encounterMapping, float percentile = 0.5f,
            bool higher = true)
        {
            if (nodes.Count == 0)
                return null;

            var nodesByScore = nodes.OrderBy(node => mapSpecification.CalculateEncounterScore(encounterMapping[node].type)).ToList();

            if (!higher)
            {
                nodesByScore.Reverse();
                percentile = 1 - percentile;
            }

            // Drops the lowest-ranked share of the nodes. Example: 10 nodes at 0.5 drops 5.
            var percentileOffset = Mathf.FloorToInt(nodesByScore.Count * percentile);
            for (var i = 0; i < percentileOffset; i++)
            {
                nodesByScore.RemoveAt(0);
            }

            // Range with integers excludes the upper bound, so the last remaining node is never
            // picked unless only one remains. With one node the bound is 0 and index 0 is
            // returned.
            return nodesByScore[Random.Range(0, nodesByScore.Count - 1)];
        }

        private float totalScore(EncounterMapSpecification mapSpecification, List<EncounterType> encounters)
        {
            return encounters.Sum(encounter => mapSpecification.CalculateEncounterScore(encounter.type));
        }

        private List<List<MapNode>> FindAllPathsContainingNodes(List<MapNode> nodes)
        {
            // Search each depth to find where the branch containing the nodes starts and ends
            var searchNodes = new List<MapNode>() { startNode };
            var depth = 0;
            var startingBranchDepth = -1;
            var endingBranchDepth = -1;

            var firstBranchingNodes = new List<MapNode>();

            // Records the first and last depth holding any of the given nodes. firstBranchingNodes
            // is the frontier at the depth where the first such node's predecessors sit.
            while (searchNodes.Count > 0 && searchNodes[0] != endNode)
            {
                var nextDepthNodes = new List<MapNode>();

                foreach (var currentNode in searchNodes)
                {
                    foreach (var nextNode in currentNode.nextNodes)
                    {
                        if (!nextDepthNodes.Contains(nextNode))
                        {
                            nextDepthNodes.Add(nextNode);
                            if (nodes.Contains(nextNode))
                            {
                                endingBranchDepth = depth + 1;
                                if (startingBranchDepth == -1)
                                    startingBranchDepth = depth + 1;
                            }
                        }
                    }
                }

                // If we just surpassed our first branching depth, save the L, we aren't using the other nodes
                if (depth == startingBranchDepth)
                    firstBranchingNodes = new List<MapNode>(searchNodes);
                
                searchNodes = nextDepthNodes;
                depth++;
            }

            // Now we have a list of all of the first branch nodes (nodes that the starting node branches into, that
            // we have to start looking for paths from)

            // Recursively find all possible paths to the end nodes from each branching node
            var onPathNodes = new List<List<MapNode>>();
            foreach (var branchingNode in firstBranchingNodes)
            {
                onPathNodes = onPathNodes.Concat(FindAllPathsFromNodeRecursive(
                    branchingNode, startingBranchDepth, endingBranchDepth)).ToList();
            }
            
            // Truncate paths, just keep the nodes we're currently checking
            var pathsContainingNodes = new List<List<MapNode>>();
            foreach (var path in onPathNodes )
            {
                // Paths are cut down to the nodes of this fork, in order, so each one matches one
                // route through the fork.
                var trimmedPath = path.Where(node => nodes.Contains(node)).ToList();
                if (trimmedPath.Count > 0)
                    pathsContainingNodes.Add(trimmedPath);
            }

            return pathsContainingNodes;
        }

        private List<List<MapNode>> FindAllPathsFromNodeRecursive(MapNode startNode, int currentDepth, int endDepth)
        {
            var paths = new List<List<MapNode>>();
            
            // Base case, we are at the end node, so we just return a path composed of us
            if (currentDepth == endDepth)
            {
                paths.Add(new List<MapNode> { startNode });
                return paths;
            }
            
            // Our path is just the end of all of our next path
            foreach (var nextNode in startNode.nextNodes)
            {
                var nextPaths = FindAllPathsFromNodeRecursive(nextNode, currentDepth + 1, endDepth);
                foreach (var nextPath in nextPaths)
                {
                    nextPath.Insert(0, startNode);
                    paths.Add(nextPath);
                }
            }

            return paths;
        }

        private List<EncounterType> SelectRandomEncountersCloseToAverage(EncounterMapSpecification mapSpecification, List<EncounterType> allEncounters, float average, int count,
            int maxIterations = 50)
        {
            // Take the first X encounters
            var minEncounters = allEncounters.GetRange(0, count);

            // Average fitness total
            var targetTotal = average * count;
            var closestDistance = Mathf.Abs(targetTotal - totalScore(mapSpecification, minEncounters));
            for (var k = 0; k < maxIterations; k++)
            {
                // Shuffle the encounters
                allEncounters = allEncounters.OrderBy(_ => Random.value).ToList();
                var shuffledEncounters = allEncounters.GetRange(0, count);
                var shuffledTotal = totalScore(mapSpecification, shuffledEncounters);
                var newDistance = Mathf.Abs(targetTotal - shuffledTotal);
                if (newDistance < closestDistance)
                {
                    closestDistance = newDistance;
                    minEncounters = shuffledEncounters;
                }

                // Exit if we're close enough to our target
                if (closestDistance < 0.01f)
                    break;
            }

            return minEncounters;
        }

        public static MapGraph FromMapPath(MapNode.MapPath mapPath)
        {
            // Builds the main line with one node per entry, then fills encounters along the first
            // next node of each node. The offshoots are merged afterwards.
            var mapGraph = new MapGraph(mapPath.Length());

            // Apply the non-fork nodes
            var node = mapGraph.startNode;
            var i = 0;
            while (node.nextNodes.Count > 0)
            {
                node.SetEncounterType(mapPath.encounters[i].type);
                i++;
                node = node.nextNodes[0];
            }
            node.SetEncounterType(mapPath.encounters[i].type);

            // Apply the forks
            foreach (var subPath in mapPath.offshoots)
            {
                mapGraph.MergeMapPath(subPath);
            }

            return mapGraph;
        }

        public void MergeMapPath(MapNode.MapPath mapPath)
        {
            // Squash down the map path into a map graph
            var subfork = FromMapPath(mapPath);

            // Can only merge into map graphs of the same size, or bigger
            if (subfork.length > this.length)
                throw new Exception("MapGraph.MergeMapPath: Must merge onto map graph that is " +
                                    "as big or bigger");

            // Find the start node of the path we're inserting
            var index = 0;
            var currentNode = startNode;
            while (currentNode.nextNodes.Count > 0)
            {
                // The fork is attached to the previous node of the node at startIndex, so its
                // start sits beside that node. startIndex 0 would need a previous node that the
                // start node does not have.
                if (index == mapPath.startIndex)
                {
                    // Grab the left or right of the node's previous
                    var prevCurrentNode = mapPath.insertLeft
                        ? currentNode.previousNodes.First()
                        : currentNode.previousNodes.Last();

                    // Add the subfork to that previous
                    subfork.startNode.AddPrevious(prevCurrentNode, mapPath.insertLeft);
                    // The side flag is reversed compared with AddPrevious. Which side this places
                    // the fork on depends on how MapNode reads the flag.
                    prevCurrentNode.AddNext(subfork.startNode, !mapPath.insertLeft);
                }
                // The fork rejoins at the next node after the node at startIndex + Length - 1, so
                // it spans the same depths as the nodes it runs beside.
                if (index == (mapPath.startIndex + mapPath.Length() - 1))
                {
                    // Grab the left or right of the node's next
                    var nextCurrentNode = mapPath.insertLeft
                        ? currentNode.nextNodes.First()
                        : currentNode.nextNodes.Last();

                    // Add the subfork to that next
                    subfork.endNode.AddNext(nextCurrentNode, mapPath.insertLeft);
                    nextCurrentNode.AddPrevious(subfork.endNode, !mapPath.insertLeft);
                    break;
                }

                index++;

                // The walk follows the outermost edge on the side being inserted, which matches
                // the side used when attaching the fork.
                currentNode = mapPath.insertLeft ? currentNode.nextNodes.First() : currentNode.nextNodes.Last();
            }

            OnAfterMapChanged();
        }

        /// <summary>
        /// Take a PremadeMapGenerationDefinition and create a small map from MapGraph pieces.
        /// </summary>
        /// <param name="mapGenDef">Map gen def with all of the data for generating a map</param>
        /// <returns>MapGraph that represents each random segment of the premade maps</returns>
        public static MapGraph FromPremadeMapGenDefinition(PremadeMapGenerationDefinition mapGenDef)
        {
            // Start with a delimeter node
            var returnMap = new MapGraph(1);

            returnMap.startNode.SetEncounterType(mapGenDef.initialEncounter.type);

            // For each portion of the predefined map def, select segments for those parts and add those to 
            // the returned map
            foreach (var segment in mapGenDef.segments)
            {
                var mapPath = segment.segmentPaths[Random.Range(0, segment.segmentPaths.Count)];
                Debug.Log("Starting to add map segment with ID " + mapPath.pathName);
                var map = FromMapPath(mapPath);
                map.Randomize();

                // Pass original mapgen def encounter substitution here so we have access to weighted random for actually
                // specifying it
                map.ApplySubstitutions(mapGenDef.encounterSubstitution, mapGenDef, 999, segment.useLimitedSubstitution);
                returnMap.Append(map);
                Debug.Log("Adding map segment with ID " + mapPath.pathName);
            }

            return returnMap;
        }

        /// <summary>
        /// Wrapper function for randomizing a map segment
        /// </summary>
        public void Randomize()
        {
            if (startNode.encounter.type == EncounterType.Type.Crossroads)
                return;

            Convolute();

            if (UnityEngine.Random.value < 0.5f)
            {
                Mirror();
            }
        }

        private (MapNode, MapNode) LastUnsharedNodes(MapNode leftPath, MapNode rightPath)
        {
            // Initialize start nodes
            var leftReturn = leftPath;
            var rightReturn = rightPath;
            // Walks the right edge of the left branch and the left edge of the right branch in
            // step, keeping the nodes one step before they meet.
            while (leftPath != rightPath)
            {
                // Return if either map's path is back at the end (i.e. no shared node between them)
                if (leftPath.nextNodes.Count == 0 || rightPath.nextNodes.Count == 0)
                    return (null, null);
                
                // Search down the L-R components of the map
                leftReturn = leftPath;
                rightReturn = rightPath;
                leftPath = leftPath.nextNodes.Last();
                rightPath = rightPath.nextNodes.First();
            }

            return (leftReturn, rightReturn);
        }

        private MapNode NextSharedNode(MapNode leftPath, MapNode rightPath)
        {
            var lastUnsharedNodes = LastUnsharedNodes(leftPath, rightPath);
            var leftReturn = lastUnsharedNodes.Item1;
            
            // Return null if there is no shared node
            if (leftReturn == null)
                return null;

            // The last next node of the left edge is where it meets the right edge.
            return leftReturn.nextNodes.Last();
        }

        /// <summary>
        /// Determines if a node is not on the edge of the map but instead a common intersecting node that both halves
        /// of the graph must pass through.
        /// </summary>
        /// <param name="startNode"></param>
        /// <param name="checkNode"></param>
        /// <param name="needsNextNodes">Needs > 0 next nodes to be a nexus</param>
        /// <param name="needsPreviousNodes">Needs > 0 previous ndoes to be a nexus</param>
        public static bool IsNexusNode(MapNode startNode, MapNode checkNode, bool needsNextNodes = false, bool needsPreviousNodes = false)
        {
            // Calculate the nodes in our path
            var nodesInPath = new List<MapNode>() { startNode };
            while (!nodesInPath.Contains(checkNode))
            {
                var nextArray = new List<MapNode>();
                foreach (var node in nodesInPath)
                {
                    foreach (var nextNode in node.nextNodes)
                    {
                        if (!nextArray.Contains(nextNode))
                            nextArray.Add(nextNode);
                    }
                }

                // If we've reached a node that is the end of the graph, we know we have reached the end
                // And that our path does not have this node in it
                if (nextArray.Count == 0)
                    return false;
                nodesInPath = nextArray;
            }

            // If we have more than one node (CheckNode is in the next nodes at same depth, it is not a nexus node)
            if (nodesInPath.Count != 1)
                return false;
            var lastNode = nodesInPath[0];

            // Is a nexus node if it needs it and doesn't have it
            if (needsNextNodes && lastNode.nextNodes.Count < 2)
                return false;
            if (needsPreviousNodes && lastNode.previousNodes.Count < 2)
                return false;

            return true;
        }

        public bool IsNexusNode(MapNode checkNode)
        {
            return IsNexusNode(startNode, checkNode);
        }

        public MapNode NextNexusNode(MapNode checkNode, bool iterateBackward = false)
        {
            return NextNexusNode(startNode, checkNode, iterateBackward);
        }

        public static MapNode FindEndNode(MapNode startNode)
        {
            while (startNode.nextNodes.Count > 0)
            {
                startNode = startNode.nextNodes[0];
            }

            return startNode;
        }
        
        /// <summary>
        /// The next nexus node is the first node after the check node that is alone at its depth and that
        /// several paths merge into (or the last node reached).
        /// </summary>
        public static MapNode NextNexusNode(MapNode startNode, MapNode checkNode, bool iterateBackward = false)
        {
            var nodesInPath = new List<MapNode>() { startNode };
            while (!nodesInPath.Contains(checkNode))
            {
                var nextArray = new List<MapNode>();
                foreach (var node in nodesInPath)
                {
                    foreach (var nextNode in node.nextNodes)
                    {
                        if (!nextArray.Contains(nextNode))
                            nextArray.Add(nextNode);
                    }
                }

                // If we've reached a node that is the end of the graph, we know we have reached the end
                // And that our path does not have this node in it
                if (nextArray.Count == 0)
                    return null;
                nodesInPath = nextArray;
            }

            // This loop walks past the check node until the frontier is a single node with at
            // least two previous nodes. It stops early and returns the first frontier node when no
            // further nodes exist.
            while (nodesInPath.Contains(checkNode) || nodesInPath.Count > 1 || nodesInPath[0].previousNodes.Count < 2)
            {
                var nextArray = new List<MapNode>();
                foreach (var node in nodesInPath)
                {
                    foreach (var nextNode in iterateBackward ? node.previousNodes : node.nextNodes)
                    {
                        if (!nextArray.Contains(nextNode))
                            nextArray.Add(nextNode);
                    }
                }

                // If we've reached a node that is the end of the graph, we are at the end nexus node
                if (nextArray.Count == 0)
                    return nodesInPath[0];
                nodesInPath = nextArray;
            }

            return nodesInPath[0];
        }

        private MapNode NextConvergedNode(IEnumerable<MapNode> startNodes, bool iterateBackward = false)
        {
            // Iterate over a number of nodes until they're a single node
            var searchNodes = new List<MapNode>(startNodes);

            var doOnce = true;
            // doOnce forces at least one step, so passing a single branching node moves to its
            // children before testing whether they have converged.
            while (searchNodes.Count >= 2 || doOnce)
            {
                doOnce = false;
                var nextLayerNodes = new List<MapNode>();

                foreach (var searchNode in searchNodes)
                {
                    foreach (var nextNode in iterateBackward ? searchNode.previousNodes : searchNode.nextNodes)
                    {
                        if (!nextLayerNodes.Contains(nextNode))
                            nextLayerNodes.Add(nextNode);
                    }
                }

                searchNodes = nextLayerNodes;
            }

            if (searchNodes.Count == 0)
                return null;
            
            return searchNodes[0];
        }

        private MapNode NextConvergedNode(MapNode start, bool iterateBackward = false)
        {
            return NextConvergedNode(new List<MapNode> { start }, iterateBackward);
        }

        public void Convolute()
        {
            var pathStartNodesEnds = new List<(MapNode, MapNode)>();

            // Find all nodes that branch, and if their next layer nodes converge back to them, build a tuple that is Start, Conv
            foreach (var checkNode in AllNodes())
            {
                if (checkNode.nextNodes.Count >= 2)
                {
                    // Find our convergence node
                    var convergenceNode = NextConvergedNode(checkNode);
                    
                    // Make sure our iteration properly returns to us when we iterate backwards from the convergence node
                    if (NextConvergedNode(convergenceNode, true) == checkNode)
                        pathStartNodesEnds.Add((checkNode, convergenceNode));
                }
            }

            // Swap path pairs
            foreach (var (pathStart, pathEndConvergence) in new List<(MapNode, MapNode)> (pathStartNodesEnds))
            {
                var nextNodeSwapChoices = new List<int>();

                // To do a swap, we need to select two paths that can swap from the start. 
                for (var i = 0; i < pathStart.nextNodes.Count - 1; i++)
                {
                    // Only neighbouring branches that first meet at this start node's convergence
                    // node may be swapped. Branches that rejoin earlier would be split apart.
                    var pathConvergence = NextSharedNode(pathStart.nextNodes[i], pathStart.nextNodes[i + 1]);
                    if (pathConvergence == pathEndConvergence)
                        nextNodeSwapChoices.Add(i);
                }

                // If we have no valid swaps stop
                if (nextNodeSwapChoices.Count == 0)
                    continue;

                var swapNodeLeft = nextNodeSwapChoices[Random.Range(0, nextNodeSwapChoices.Count)];
                var swapNodeRight = swapNodeLeft + 1;

                // Find the previous nodes at the ending path nodes (as opposed to the conversion nodes)
                var unsharedLastNodes =
                    LastUnsharedNodes(pathStart.nextNodes[swapNodeLeft], pathStart.nextNodes[swapNodeRight]);

                // Swap the exit nodes
                var pathEndSwapLeft = pathEndConvergence.previousNodes.IndexOf(unsharedLastNodes.Item1);
                if (pathEndSwapLeft == -1)
                {
                    Debug.LogWarning("Unexpected node value appeared in MapGraph.Convolute. Ignoring for now.");
                    continue;
                }
                
                // Swap the nodes
                SwapMapBranches(pathStart, pathEndConvergence, swapNodeLeft, pathEndSwapLeft);
            }
        }

        private void SwapMapBranches(MapNode startNode, MapNode endNode, 
            int startIndex = 0, int endIndex = 0)
        {
            // Swap the neighbouring entries in both lists to achieve a single swap
            (startNode.nextNodes[startIndex], startNode.nextNodes[startIndex + 1]) =
                (startNode.nextNodes[startIndex + 1], startNode.nextNodes[startIndex]);
            (endNode.previousNodes[endIndex], endNode.previousNodes[endIndex + 1]) =
                (endNode.previousNodes[endIndex + 1], endNode.previousNodes[endIndex]);
        }
        
        /// <summary>
        /// Mirrors the L-R configuration of the map so that locked nodes (i.e. if two paths reconverge at the same
        /// node, swap L-R, so that restrictions on sequential variety still applies)
        /// </summary>
        public void Mirror()
        {
            var nodes = new List<MapNode>(AllNodes());
            foreach (var node in nodes)
            {
                node.previousNodes.Reverse();
                node.nextNodes.Reverse();
            }
        }

        /// <summary>
        /// Selects a random node after the node specified. Excludes nodes with the types specified by
        /// nodesToSkipTypes, and, when given, nodes whose type is not in possibleOriginalNodes or
        /// whose layer (row from the start node) lies outside minLayer..maxLayer (-1: no limit).
        /// Works on nodes specified in the NodeDictionary of an Act Setup Directory.
        /// </summary>
        /// <param name="nodeDict"></param>
        /// <param name="startNode"></param>
        /// <param name="swapToType"></param>
        /// <param name="skipTheseTypes"></param>
        public static void SwapRandomNodeAfter(Dictionary<MapNode, LocatedNode> nodeDict, LocatedNode startNode, EncounterType.Type swapToType,
            List<EncounterType.Type> skipTheseTypes = null, int maxDepth = -1, int maxIterations = 10,
            List<EncounterType.Type> possibleOriginalNodes = null, int minLayer = -1, int maxLayer = -1)
        {
            if (skipTheseTypes == null)
                skipTheseTypes = new List<EncounterType.Type>();

            var localStartNode = startNode;
            var currentDepth = 0;
            // The walk moves down random next nodes until it reaches a type that may be swapped.
            // If maxDepth or a layer past maxLayer is reached first, it restarts from the original
            // node with one fewer attempt.
            while (!CanSwapNode(startNode.node, startNode.encounterType.type, skipTheseTypes, possibleOriginalNodes, minLayer, maxLayer))
            {
                if (startNode.node.IsEndNode())
                {
                    Debug.LogError("Failed to swap random node: hit end of map");
                    return;
                }

                var newNode = startNode.node.nextNodes[Random.Range(0, startNode.node.nextNodes.Count)];
                if (!nodeDict.ContainsKey(newNode))
                {
                    Debug.LogError("Failed to swap random node: node not found in dict");
                    return;
                }

                startNode = nodeDict[newNode];
                currentDepth++;
                if ((currentDepth >= maxDepth && maxDepth != -1) || (maxLayer != -1 && LayerOf(startNode.node) > maxLayer)) // Only start checking for iterations once we hit maxDepth or pass maxLayer
                {
                    // When the attempts run out, nothing is changed.
                    if (maxIterations <= 0)
                        return;
                    SwapRandomNodeAfter(nodeDict, localStartNode, swapToType, skipTheseTypes, maxDepth, maxIterations - 1, possibleOriginalNodes, minLayer, maxLayer);
                    return;
                }
            }

            startNode.encounterType = new EncounterType() { type = swapToType };
            startNode.encounterInfo = new EncounterInfo()
            {
                type = startNode.encounterType,
                context = startNode.encounterInfo.context
            };
            startNode.node.encounter = startNode.encounterType;
        }

        /// <summary>
        /// Selects a random node after the node specified. Excludes nodes with the types specified by
        /// nodesToSkipTypes, and filters by possibleOriginalNodes and minLayer..maxLayer like the
        /// overload above. Works directly on the node.
        /// </summary>
        /// <param name="startNode"></param>
        /// <param name="swapToType"></param>
        /// <param name="skipTheseTypes"></param>
        public static void SwapRandomNodeAfter(MapNode startNode, EncounterType.Type swapToType,
            List<EncounterType.Type> skipTheseTypes = null, int maxDepth = -1, int maxIterations = 10,
            List<EncounterType.Type> possibleOriginalNodes = null, int minLayer = -1, int maxLayer = -1)
        {
            if (skipTheseTypes == null)
                skipTheseTypes = new List<EncounterType.Type>();

            var localStartNode = startNode;
            var currentDepth = 0;
            while (!CanSwapNode(startNode, startNode.encounter.type, skipTheseTypes, possibleOriginalNodes, minLayer, maxLayer))
            {
                if (startNode.IsEndNode())
                {
                    Debug.LogError("Failed to swap random node: hit end of map");
                    return;
                }

                startNode = startNode.nextNodes[Random.Range(0, startNode.nextNodes.Count)];
                currentDepth++;
                // This overload gives up without a restart once attempts run out. It then keeps
                // walking until it reaches a node that may be swapped, or the end of the map.
                if (((currentDepth >= maxDepth && maxDepth != -1) || (maxLayer != -1 && LayerOf(startNode) > maxLayer)) && maxIterations > 0) // Only start checking for iterations once we hit maxDepth or pass maxLayer
                {
                    SwapRandomNodeAfter(localStartNode, swapToType, skipTheseTypes, maxDepth, maxIterations - 1, possibleOriginalNodes, minLayer, maxLayer);
                    return;
                }
            }

            startNode.encounter = new EncounterType() { type = swapToType };
        }

        private static bool CanSwapNode(MapNode node, EncounterType.Type type, List<EncounterType.Type> skipTheseTypes,
            List<EncounterType.Type> possibleOriginalNodes, int minLayer, int maxLayer)
        {
            int layer = LayerOf(node);
            return !skipTheseTypes.Contains(type) && (possibleOriginalNodes == null || possibleOriginalNodes.Contains(type))
                && layer >= minLayer && (maxLayer == -1 || layer <= maxLayer);
        }

        /// <summary>
        /// A node's layer is its row counted from the start node (the located node's floor number);
        /// map graphs are layered, so the first-parent path has that length.
        /// </summary>
        private static int LayerOf(MapNode node)
        {
            int layer = 0;
            for (; !node.IsStartNode(); layer++)
            {
                node = node.previousNodes[0];
            }
            return layer;
        }
        
        public void SubstituteFirstFewCombatEncounters(EncounterType.Type newEncounterType = EncounterType.Type.Combat_RewardOnly, int encountersPerBranch = 2)
        {
            SubstituteFirstFewCombatEncountersRecursive(startNode, newEncounterType, encountersPerBranch);
        }

        public static void SubstituteFirstFewCombatEncountersRecursive(MapNode startNode, EncounterType.Type newEncounterType, 
            int additionalDepth)
        {
            // Swap the starting encounter and then proceed to all next encounters recursively for depth of ~2!
            if (startNode.encounter.type == EncounterType.Type.Combat ||
                startNode.encounter.type == newEncounterType)
            {
                startNode.encounter.type = newEncounterType;
                additionalDepth--;
                // A node on several routes can be visited more than once, so merged nodes may be
                // counted again.
                if (additionalDepth == 0)
                    return;
            }

            foreach (var node in startNode.nextNodes)
            {
                SubstituteFirstFewCombatEncountersRecursive(node, newEncounterType, additionalDepth);
            }
        }

        public static void SubstituteFirstFewCombatEncountersRecursive(Dictionary<MapNode, LocatedNode> nodeDict, LocatedNode startNode, EncounterType.Type newEncounterType, int additionalDepth)
        {
            // Swap the starting encounter and then proceed to all next encounters recursively for depth of ~2!
            if (startNode.encounterInfo.type.type == EncounterType.Type.Combat ||
                startNode.encounterInfo.type.type == newEncounterType)
            {
                startNode.encounterType.type = newEncounterType;
                startNode.encounterInfo.type = new EncounterType() { type = newEncounterType };
                startNode.node.encounter.type = newEncounterType;
                additionalDepth--;
                if (additionalDepth == 0)
                    return;
            }

            foreach (var node in startNode.node.nextNodes)
            {
                // Every next node must have an entry in nodeDict, or the lookup throws.
                var newLocatedNode = nodeDict[node];
                SubstituteFirstFewCombatEncountersRecursive(nodeDict, newLocatedNode, newEncounterType, additionalDepth);
            }
        }

        public void ApplySubstitutions(List<(EncounterType.Type first, EncounterType.Type second)> substitutions, 
            PremadeMapGenerationDefinition mapGenDef, int maxDepth = 999)
        {
            // Convert to weighted random s
            var weightedSubstitutions = new List<(EncounterType.Type type, WeightedRandom<EncounterType.Type> substitutes)>();
            foreach (var (first, second) in substitutions)
            {
                var wt = new WeightedRandom<EncounterType.Type>(null);
                // A single substitute with weight 100 always gets picked, which turns a plain pair
                // into the weighted form.
                wt.AddWeight(second, 100);
                weightedSubstitutions.Add((first, wt));
            }

            ApplySubstitutions(weightedSubstitutions, mapGenDef, maxDepth, false);
        }

        public void ApplySubstitutions(List<(EncounterType.Type type, WeightedRandom<EncounterType.Type> substitutes)> substitutions, 
            PremadeMapGenerationDefinition mapGenDef, int maxDepth = 999, bool useLimitedSubstitution = false)
        {
            // The restriction for the first two runs is read once per call.
            var isFirstFewRunsFirstRun = SaveUtility.metaProgressionData.IsNthOrLessRun(2);

            // Serialize the weighted randoms
            foreach (var (_, substitutes) in substitutions)
            {
                substitutes.ApplySerializedWeights();
            }
            
            // Swap the encounters pointing at the target types with the type specified in the weighted random
            foreach (var (mapNode, depth) in AllNodesWithDepth())
            {
                // Stop if we're too deep already
                if (depth > maxDepth)
                    continue;

                foreach (var (type, substitutes) in substitutions)
                {
                    if (type == mapNode.encounter.type)
                        mapNode.encounter = new EncounterType() { type = substitutes.SelectRandomUnsafe() };

                    // Reroll encounters that are not allowed in the current situation, but with a limited
                    // number of attempts at actually changing the node type
                    var substituteCount = 0;
                    // Rerolls a type that is not allowed, at most 11 times, drawing from the
                    // current rule's substitutes. A disallowed type may still remain after the
                    // cap.
                    while ((useLimitedSubstitution && mapGenDef.notAllowedDuringLimitedSubstitution.Contains(mapNode.encounter.type))
                           ||
                           (isFirstFewRunsFirstRun && mapGenDef.notAllowedDuringFirstFewRuns.Contains(mapNode.encounter.type)))
                    {
                        mapNode.encounter = new EncounterType() { type = substitutes.SelectRandomUnsafe() };
                        substituteCount++;
                        if (substituteCount > 10)
                        {
                            break;
                        }
                    }
                }
                
                // A class-specific infusion is resolved after the substitutions, so a substitution
                // can also produce one.
                if (mapNode.encounter.type == EncounterType.Type.InfuseClassSpecific && mapGenDef != null)
                {
                    // Need to reset the rarities every time we get a "class specific" infusion so that we
                    // don't end up adding a bunch of rarities non-randomly
                    mapGenDef.classSpecificInfusion[SaveUtility.currentPlayerClass.playerType].ResetRarities();
                    mapNode.encounter = new EncounterType()
                    {
                        type = mapGenDef.classSpecificInfusion[SaveUtility.currentPlayerClass.playerType].SelectRandomUnsafe()
                    };
                }
            }
        }
    }
}
