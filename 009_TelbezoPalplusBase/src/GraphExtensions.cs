/*
 * Depth-first and topological algorithms over the vertices and edges of a Graph. ContainsCycle and
 * DepthFirstTraversal both drive one recursive search. That search colours vertices in a shared
 * dictionary, appends each vertex to a list when it finishes, and stops as soon as it meets an
 * edge closing a cycle. TopologicalSort works on its own by counting incoming edges and releasing
 * vertices whose count drops to zero.
 */
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Base {
	public static class GraphExtensions {
		/// <summary>
		/// White, the zero value, is how an unentered vertex is treated. Grey means the vertex is
		/// on the current recursion path. Black means all its edges have been explored.
		/// </summary>
		private enum VisitState {
			White = 0,
			Grey = 1,
			Black = 2
		}

        public static bool ContainsCycle<TVertex, TEdge>(this Graph<TVertex, TEdge> graph) where TVertex : class where TEdge : class {
            Dictionary<Vertex<TVertex, TEdge>, VisitState> visited = new Dictionary<Vertex<TVertex, TEdge>, VisitState>();
            List<Vertex<TVertex, TEdge>> sorted = new List<Vertex<TVertex, TEdge>>();

            // Starting from every vertex still White covers graphs made of several disconnected
            // parts, and the shared dictionary keeps any vertex from being searched twice.
            foreach (var v in graph.Vertices) {
                var state = visited.Get(v);
                if (state == VisitState.White) {
                    if (graph.DepthFirstTraversalInternal(visited, null, v, sorted, e => true)) {
                        return true;
                    }
                }
            }

            return false;
        }

		public static IEnumerable<Vertex<TVertex, TEdge>> DepthFirstTraversal<TVertex, TEdge>(this Graph<TVertex, TEdge> graph, Vertex<TVertex, TEdge> start, Func<Edge<TVertex, TEdge>, bool> edgeFilter) where TVertex : class where TEdge : class {
			var visited = new Dictionary<Vertex<TVertex, TEdge>, VisitState>();
			var sorted = new List<Vertex<TVertex, TEdge>>();

			graph.DepthFirstTraversalInternal(visited, null, start, sorted, edgeFilter);

			// The list is in finish order, with each vertex placed after every vertex reachable
			// from it. It stops short if the search met a cycle.
			return sorted;
		}

		private static bool DepthFirstTraversalInternal<TVertex, TEdge>(this Graph<TVertex, TEdge> graph, Dictionary<Vertex<TVertex, TEdge>, VisitState> visited, Edge<TVertex, TEdge> incomingEdge, Vertex<TVertex, TEdge> current, List<Vertex<TVertex, TEdge>> result, Func<Edge<TVertex, TEdge>, bool> edgeFilter) where TVertex : class where TEdge : class {
			visited[current] = VisitState.Grey;

			foreach (var e in current.Edges) {
				if (edgeFilter(e)) {
					var v = e.ToVertex;

					var state = visited.Get(v);
					if (state == VisitState.Grey) {
						// Reaching a Grey vertex closes a cycle. In an undirected graph the one
						// exception is the edge that is only the reverse link of the edge used to
						// arrive here.
						if (graph.IsDirected || incomingEdge == null || !object.ReferenceEquals(incomingEdge.BackLink, e)) {
							return true;		// Found a cycle here
						}
					} else if (state == VisitState.White) {
						if (graph.DepthFirstTraversalInternal(visited, e, v, result, edgeFilter)) {
							return true;
						}
					}
				}
			}

			// The vertex is marked Black before it is added, so later searches treat it as
			// finished rather than as part of a cycle.
			visited[current] = VisitState.Black;
			result.Add(current);

			return false;
		}

		public static IEnumerable<Vertex<TVertex, TEdge>> TopologicalSort<TVertex, TEdge>(this Graph<TVertex, TEdge> graph) where TVertex : class where TEdge : class {
			if (!graph.IsDirected) {
				throw new ArgumentException("The specified graph must be directed.");
			}

			var result = new List<Vertex<TVertex, TEdge>>();

			// Ready vertices come off this Stack last-in first-out. Any order among ready vertices
			// still gives a valid topological order.
			var queue = new Stack<Vertex<TVertex, TEdge>>();

			var visited = new Dictionary<Vertex<TVertex, TEdge>, int>();
			var edges = new Dictionary<Edge<TVertex, TEdge>, VisitState>();

			// Initialize
			foreach (var v in graph.Vertices) {
				if (!visited.ContainsKey(v)) {
					visited[v] = 0;
				}
			}

			// Collect incoming edge counts
			foreach (var v in graph.Vertices) {
				foreach (var e in v.Edges) {
					// Every edge adds one to its target's count. A target that is not in
					// graph.Vertices has no key, so the dictionary indexer throws.
					visited[e.ToVertex]++;
				}
			}

			foreach (var sv in visited) {
				if (sv.Value == 0) {
					queue.Push(sv.Key);
				}
			}

			while (queue.Count > 0) {
				var current = queue.Pop();
				result.Add(current);

				foreach (var e in current.Edges) {
					// Marking each edge Black makes it lower its target's count only once.
					var state = edges.Get(e);
					if (state != VisitState.Black) {
						var to = e.ToVertex;
						edges[e] = VisitState.Black;
						visited[to]--;

						// Example: edges A→B, A→C and B→C give counts 0, 1 and 2. Popping A drops
						// B to 0 and C to 1, then popping B drops C to 0, giving A, B, C. Vertices
						// on a cycle never reach zero and are left out of the result.
						if (visited[to] <= 0) {
							queue.Push(to);
						}
					}
				}
			}

			return result;
		}
	}
}
