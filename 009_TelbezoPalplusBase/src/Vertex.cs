namespace Telbezo.Palplus.Base
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Generic graph vertices that may have associated data
    /// </summary>
    /// <typeparam name="TVertex">Type of vertex</typeparam>
    /// <typeparam name="TEdge">Type of edge</typeparam>
    public class Vertex<TVertex, TEdge>
        where TVertex : class
        where TEdge : class
    {
        /// <summary>
        /// Edges associated with this vertix
        /// </summary>
        private readonly List<Edge<TVertex, TEdge>> adjacents = new List<Edge<TVertex, TEdge>>();

        /// <summary>
        /// Data identifier of the vertix
        /// </summary>
        private readonly TVertex data;

        /// <summary>
        /// Vertix equality comparer, if null, defaults to null
        /// </summary>
        private readonly IEqualityComparer<TVertex> vertexComparer;

        /// <summary>
        /// Initializes a new instance of the GraphVertex class.
        /// </summary>
        /// <param name="data">Data identifier associated with the vertex</param>
        /// <param name="vertexComparer">Vertix equality comparer, if null, defaults to null</param>
        public Vertex(TVertex data, IEqualityComparer<TVertex> vertexComparer)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            this.data = data;
            this.vertexComparer = vertexComparer;
        }

        /// <summary>
        /// Returns a text representation of the vertex
        /// </summary>
        /// <returns>Text containing the vertex data</returns>
        public override string ToString()
        {
            // data is never null after construction, so the "null" branch does not run.
            return string.Format("[Vertex: {0}]", this.data == null ? "null" : this.data.ToString());
        }

        /// <summary>
        /// Gets the data identifier of the vertix
        /// </summary>
        public TVertex Data
        {
            get
            {
                return this.data;
            }
        }

        /// <summary>
        /// Gets the edge data for given adjacent vertix adjacent (if any)
        /// </summary>
        /// <param name="adjacent">Vertix to search for in the list of adjacents</param>
        /// <returns>Edge data directed at given vertix</returns>
        public TEdge GetEdgeData(TVertex adjacent)
        {
            if (adjacent == null)
            {
                throw new ArgumentNullException("adjacent");
            }

            foreach (Edge<TVertex, TEdge> edge in this.adjacents)
            {
                // Returns the data of the first matching edge only. Parallel edges to the same
                // vertex are not reported.
                if (this.VertexEquals(edge.ToVertex.Data, adjacent))
                {
                    return edge.Data;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets an edge connected to the vertex on a given index
        /// </summary>
        /// <param name="index">List index of the edge</param>
        /// <returns>Edge on the given index</returns>
        public Edge<TVertex, TEdge> GetEdge(int index)
        {
            if (index < 0 || index >= this.adjacents.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return this.adjacents[index];
        }

        /// <summary>
        /// Gets the data of all vertices that are connected by an edge
        /// </summary>
        public IEnumerable<Vertex<TVertex, TEdge>> Adjacents
        {
            get
            {
                var result = new List<Vertex<TVertex, TEdge>>();
                foreach (Edge<TVertex, TEdge> edge in this.adjacents)
                {
                    result.Add(edge.ToVertex);
                }

                return result;
            }
        }

        /// <summary>
        /// Select correct compare algorithm.
        /// Use defaulton null.
        /// </summary>
        /// <param name="v1">First vertex</param>
        /// <param name="v2">Second vertex</param>
        /// <returns>True, if vertices are identical.</returns>
        private bool VertexEquals(TVertex v1, TVertex v2)
        {
            if (this.vertexComparer == null)
            {
                // Without a comparer, the vertex data's own Equals is used, which for most classes
                // is reference equality.
                return v1.Equals(v2);
            }

            return this.vertexComparer.Equals(v1, v2);
        }

        /// <summary>
        /// Gets all edges (with their data) that are connected to this vertix
        /// </summary>
        public IEnumerable<Edge<TVertex, TEdge>> Edges
        {
            get
            {
                // Returns the live internal list, not a copy; casting it back allows outside
                // changes.
                return this.adjacents;
            }
        }

        /// <summary>
        /// Gets the number of edges connected to this vertix
        /// </summary>
        public int EdgeCount
        {
            get
            {
                return this.adjacents.Count;
            }
        }

        /// <summary>
        /// Adds an edge from this vertix to another vertix
        /// </summary>
        /// <param name="to">End vertix of the edge</param>
        /// <param name="edgeData">Data associated with the edge</param>
        /// <param name="edgeWeight">Edge length</param>
        /// <returns>Added edge</returns>
        internal Edge<TVertex, TEdge> AddAdjacent(Vertex<TVertex, TEdge> to, TEdge edgeData, Graph<TVertex, TEdge>.GetEdgeWeightDelegate edgeWeight)
        {
            if (to == null)
            {
                throw new ArgumentNullException("to");
            }

            if (edgeData == null)
            {
                throw new ArgumentNullException("edgeData");
            }

            var result = new Edge<TVertex, TEdge>(to, edgeData, edgeWeight);
            // Edges keep insertion order, which GetEdge indexes rely on; removing an edge shifts
            // later indexes down.
            this.adjacents.Add(result);

            return result;
        }

        /// <summary>
        /// Removes an edge with given data identifier
        /// </summary>
        /// <param name="to">End vertix of the edge</param>
        /// <returns>Removed edge</returns>
        internal Edge<TVertex, TEdge> RemoveAdjacent(TVertex to)
        {
            if (to == null)
            {
                throw new ArgumentNullException("to");
            }

            // The loop stops at the first match, so only one of several parallel edges to the same
            // vertex is removed.
            for (int i = 0; i < this.adjacents.Count; i++)
            {
                var graphEdge = this.adjacents[i];
                if (this.VertexEquals(graphEdge.ToVertex.Data, to))
                {
                    this.adjacents.RemoveAt(i);
                    return graphEdge;
                }
            }

            return null;
        }
    }
}
