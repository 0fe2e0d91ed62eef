namespace Telbezo.Palplus.Base
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Graph as a container for vertices and edges, which represents the two ends of a streight 
    /// line from one vertix to another
    /// </summary>
    /// <typeparam name="TVertex">Type of vertix data</typeparam>
    /// <typeparam name="TEdge">Type of edge data</typeparam>
    public class Graph<TVertex, TEdge>
        where TVertex : class
        where TEdge : class
    {
        /// <summary>
        /// Flag indicating, whether the graph is directed or not
        /// </summary>
        private readonly bool isDirected;

        /// <summary>
        /// Calculates the distance between vertices
        /// </summary>
        /// <param name="edge">Edge that shall be evaluated</param>
        /// <returns>Length of the edge</returns>
        public delegate long GetEdgeWeightDelegate(TEdge edge);

        /// <summary>
        /// Delegate to use for calculating the edge lengths between two vertices
        /// </summary>
        private readonly GetEdgeWeightDelegate edgeWeightDelegate;

        /// <summary>
        /// All vertices in the graph
        /// </summary>
        private readonly Dictionary<TVertex, Vertex<TVertex, TEdge>> vertices;

        /// <summary>
        /// Comparer for the equality of two vertices
        /// </summary>
        private readonly IEqualityComparer<TVertex> vertexComparer;

        /// <summary>
        /// Initializes a new instance of the Graph class.
        /// </summary>
        /// <param name="isDirected">Flag indicating, whether the graph is directed or not</param>
        /// <param name="edgeWeightDelegate">Calculates the distance between vertices</param>
        public Graph(bool isDirected, GetEdgeWeightDelegate edgeWeightDelegate)
            : this(isDirected, edgeWeightDelegate, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Graph class.
        /// </summary>
        /// <param name="isDirected">Flag indicating, whether the graph is directed or not</param>
        public Graph(bool isDirected)
            : this(isDirected, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Graph class.
        /// </summary>
        /// <param name="isDirected">Flag indicating, whether the graph is directed or not</param>
        /// <param name="edgeWeightDelegate">Calculates the distance between vertices</param>
        /// <param name="vertexComparer">Comparer for the equality of two vertices</param>
        public Graph(bool isDirected, GetEdgeWeightDelegate edgeWeightDelegate, IEqualityComparer<TVertex> vertexComparer)
        {
            this.vertexComparer = vertexComparer;
            // The dictionary uses the same comparer as the vertices, so key lookups and edge
            // matching agree on what counts as equal.
            this.vertices = vertexComparer != null ? new Dictionary<TVertex, Vertex<TVertex, TEdge>>(vertexComparer) : new Dictionary<TVertex, Vertex<TVertex, TEdge>>();
            this.isDirected = isDirected;
            this.edgeWeightDelegate = edgeWeightDelegate;
        }

        /// <summary>
        /// Gets the distance between vertices
        /// </summary>
        public GetEdgeWeightDelegate WeightCalculator
        {
            get
            {
                return this.edgeWeightDelegate;
            }
        }

        /// <summary>
        /// Gets the number of vertices in the graph
        /// </summary>
        public int VerticesCount
        {
            get
            {
                return this.vertices.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the graph is directed or not
        /// </summary>
        public bool IsDirected
        {
            get
            {
                return this.isDirected;
            }
        }

        /// <summary>
        /// Add a vertex to the graph with associated data
        /// </summary>
        /// <param name="data">Data that shall be associated with the vertex</param>
        public void AddVertex(TVertex data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // Dictionary.Add throws ArgumentException if the vertex is already present. AddVertex
            // is not idempotent.
            this.vertices.Add(data, new Vertex<TVertex, TEdge>(data, this.vertexComparer));
        }

        /// <summary>
        /// Gets the vertex object for given data
        /// </summary>
        /// <param name="data">Associated vertex object</param>
        /// <returns>Vertex object</returns>
        public Vertex<TVertex, TEdge> GetVertex(TVertex data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // Throws KeyNotFoundException for a vertex that is not in the graph.
            return this.vertices[data];
        }

        /// <summary>
        /// Add a directed or undirected edge to the graph
        /// </summary>
        /// <param name="from">Start of the edge (vertix)</param>
        /// <param name="to">End of the edge (vertix)</param>
        /// <param name="edgeData">Edge data</param>
        public void AddEdge(TVertex from, TVertex to, TEdge edgeData)
        {
            if (from == null)
            {
                throw new ArgumentNullException("from");
            }

            if (to == null)
            {
                throw new ArgumentNullException("to");
            }

            if (edgeData == null)
            {
                throw new ArgumentNullException("edgeData");
            }

            // Missing endpoints are created on demand, so edges may be added before their
            // vertices.
            if (this.vertices.ContainsKey(from) == false)
            {
                this.AddVertex(from);
            }

            if (this.vertices.ContainsKey(to) == false)
            {
                this.AddVertex(to);
            }

            // Edges between the same pair are never merged; adding one twice creates parallel
            // edges.
            Edge<TVertex, TEdge> addedEdge = this.vertices[from].AddAdjacent(this.vertices[to], edgeData, this.edgeWeightDelegate);

            if (this.isDirected == false)
            {
                // An undirected edge is stored twice with the same data. EdgeData therefore lists
                // it once per direction.
                Edge<TVertex, TEdge> backLinkEdge = this.vertices[to].AddAdjacent(this.vertices[from], edgeData, this.edgeWeightDelegate);
                // Each direction points at the other through BackLink, so code holding one half
                // can reach its twin.
                backLinkEdge.BackLink = addedEdge;
                addedEdge.BackLink = backLinkEdge;
            }
        }

        /// <summary>
        /// Remove an edge from the graph
        /// </summary>
        /// <param name="from">Start of the edge</param>
        /// <param name="to">End of the edge</param>
        public void RemoveEdge(TVertex from, TVertex to)
        {
            if (from == null)
            {
                throw new ArgumentNullException("from");
            }

            if (to == null)
            {
                throw new ArgumentNullException("to");
            }

            // Throws KeyNotFoundException if from is unknown, and removes only the first matching
            // edge among any parallel ones.
            this.vertices[from].RemoveAdjacent(to);

            if (this.isDirected == false)
            {
                // In an undirected graph the reverse half is removed too. BackLink on the removed
                // edges is not cleared.
                this.vertices[to].RemoveAdjacent(from);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the graph contains the vertix of given data
        /// </summary>
        /// <param name="vertex">Data associated to a vertix</param>
        /// <returns>True, if graphs contains the vertix</returns>
        public bool Contains(TVertex vertex)
        {
            if (vertex == null)
            {
                throw new ArgumentNullException("vertex");
            }

            return this.vertices.ContainsKey(vertex);
        }

        /// <summary>
        /// Gets a list of vertices in the graph
        /// </summary>
        public IEnumerable<Vertex<TVertex, TEdge>> Vertices
        {
            get
            {
                // Returns a snapshot; adding vertices later does not change a list already
                // returned.
                return new List<Vertex<TVertex, TEdge>>(this.vertices.Values);
            }
        }

        /// <summary>
        /// Gets a list of data associated with vertices in the graph
        /// </summary>
        public IEnumerable<TVertex> VerticesData
        {
            get
            {
                var result = new List<TVertex>();
                foreach (var vertex in this.Vertices)
                {
                    result.Add(vertex.Data);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets a list of data associated with edges in the graph
        /// </summary>
        public IEnumerable<TEdge> EdgeData
        {
            get
            {
                var result = new List<TEdge>();
                foreach (var vertex in this.vertices.Values)
                {
                    foreach (var edge in vertex.Edges)
                    {
                        result.Add(edge.Data);
                    }
                }

                return result;
            }
        }
    }
}
