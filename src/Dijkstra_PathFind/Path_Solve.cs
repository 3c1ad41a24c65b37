/*
 * Finds shortest routes over a graph of named nodes with Dijkstra's algorithm. Callers register
 * WayNode objects with AddNode, fill each node's EdgeList, and assign Map with a 2D position per
 * node name. BuildEdgeAll then sets every edge's Weight to the straight-line distance between its
 * endpoints. Find runs the search using per-call ClosetNode records that hold each node's best
 * known distance, whether it is settled, and the node it was reached from. It then walks those
 * records back to produce the route.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dijkstra_PathFind
{
	public class Edge
	{
		public Edge(string start,string end)
		{
			startID = start;
			endID = end;
			// Infinity marks an edge as unusable until BuildEdge measures it. In Find, a
			// neighbour's weight is never greater than the current weight plus infinity, so an
			// unmeasured edge is never taken.
			Weight = float.PositiveInfinity;
		}
		public string startID;
		public string endID;
		public float Weight;
	};

	public class WayNode
	{
		public WayNode(string name)
		{
			NodeName = name;
			EdgeList = new List<Edge>();
		}
		public string NodeName;
		public List<Edge> EdgeList;
	};

	public class ClosetNode
	{
		public ClosetNode(string name)
		{
			NodeName = name;
			InCloset = false;
			Weight = float.PositiveInfinity;
			// "NONE" is the no-predecessor marker; Find's walk-back reads it as an unreachable
			// end.
			SrcNodeName = "NONE";
		}
		public string NodeName;
		public bool InCloset;
		public float Weight;
		public string SrcNodeName;
	};

	public class Path_Solve  {

		private Dictionary<string,WayNode> NodeList;
		private Dictionary<string,ClosetNode> ClosetList;
		public Dictionary<string,Vector2> Map;

		public Path_Solve()
		{
			NodeList = new Dictionary<string, WayNode>();
		}

		public void AddNode(WayNode node)
		{
			// Node names must be unique, because Dictionary.Add throws on a duplicate key.
			NodeList.Add(node.NodeName,node);
		}

		private void ResetClosetList()
		{
			ClosetList = null;
			ClosetList = new Dictionary<string, ClosetNode>();
			foreach( KeyValuePair<string,WayNode> iter in NodeList )
			{
				ClosetNode tempNode = new ClosetNode(iter.Key);
				ClosetList.Add(iter.Key,tempNode);
			}
		}

		/// <summary>
		/// Map is never created in this class, so it must be assigned before this is called. Edges
		/// with an endpoint missing from Map keep their previous weight, which is infinity if they
		/// were never measured.
		/// </summary>
		public void BuildEdgeAll()
		{
			foreach( KeyValuePair<string,WayNode> iter in NodeList )
			{
				BuildEdge(iter.Value);
			}
		}

		private void BuildEdge(WayNode node)
		{
			for ( int i = 0; i < node.EdgeList.Count; ++ i )
			{
				string src = node.EdgeList[i].startID;
				string end = node.EdgeList[i].endID;
				
				if ( !Map.ContainsKey(src) || !Map.ContainsKey(end) )
				{
					continue;
				}
				
				node.EdgeList[i].Weight = Vector2.Distance(Map[src],Map[end]);
			}
		}

		public bool Find(string start,string end,ref List<string> result)
		{
			if ( !NodeList.ContainsKey(start) || !NodeList.ContainsKey(end) )
			{
				return false;
			}

			// Fresh records per call, so one search leaves no distances behind for the next.
			ResetClosetList();

			ClosetList[start].Weight = 0.0f;

			// Runs at most once per node; each pass settles the unsettled node with the smallest
			// finite weight.
			for ( int count = 0; count < NodeList.Count; ++ count )
			{
				float tempMinWeight = float.PositiveInfinity;
				string tempMinNodeName = string.Empty;
				foreach ( KeyValuePair<string,ClosetNode> iter in ClosetList )
				{
					
					if ( iter.Value.Weight < tempMinWeight && !iter.Value.InCloset )
					{
						tempMinWeight = iter.Value.Weight;
						tempMinNodeName = iter.Key;
					}
				}
				
				// No unsettled node has a finite weight, so every remaining node is unreachable
				// from start.
				if ( string.Empty == tempMinNodeName )
				{
					break;
				}
				
				ClosetList[tempMinNodeName].InCloset = true;

				for ( int count2 = 0; count2 < NodeList[tempMinNodeName].EdgeList.Count; ++ count2 )
				{
					if ( !NodeList.ContainsKey(tempMinNodeName) )
					{
						Debug.LogWarning("没有该节点   " + tempMinNodeName);
					}
					
					if ( !ClosetList.ContainsKey(tempMinNodeName) )
					{
						Debug.LogWarning("擦擦擦擦擦   " + tempMinNodeName);
					}

					Edge tempEdge = NodeList[tempMinNodeName].EdgeList[count2];
					
					if ( !ClosetList.ContainsKey(tempEdge.endID) )
					{
						Debug.LogWarning("DDDDDDDDDD   " + tempEdge.endID);
					}
					// Every edge's endID must be a registered node, since ClosetList is indexed by
					// it directly.
					if ( ClosetList[tempEdge.endID].Weight >
					    ClosetList[tempMinNodeName].Weight + tempEdge.Weight )
					{
						
						ClosetList[tempEdge.endID].Weight =
							ClosetList[tempMinNodeName].Weight + tempEdge.Weight;
						ClosetList[tempEdge.endID].SrcNodeName = tempMinNodeName;
					}
				}
				
				// Stopping once end is settled is enough, because its weight can no longer shrink.
				if ( end == tempMinNodeName )
				{
					break;
				}
			}

			// Walks predecessors back from end, so the list runs end first and start last.
			// Example: edges A->B 3, A->C 1 and C->B 1, searching from A to B, settle A, then C (B
			// drops from 3 to 2 via C), then B, giving [B, C, A].
			result = new List<string>();
			ClosetNode node = ClosetList[end];

			result.Add(node.NodeName);

			while ( true )
			{	
				// This is also reached when start equals end, since start never gets a
				// predecessor, so that case returns false with a null result.
				if ( "NONE" == node.SrcNodeName )
				{
					result = null;
					return false;
				}
				result.Add(node.SrcNodeName);
				if ( start == node.SrcNodeName )
				{
					break;
				}
				node = ClosetList[node.SrcNodeName];
				
				// More entries than nodes means the chain loops, so the search gives up.
				if ( result.Count > NodeList.Count )
				{
					result = null;
					return false;
				}
			}

			return true;
		}
	}
}
