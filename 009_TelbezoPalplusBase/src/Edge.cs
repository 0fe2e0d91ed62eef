namespace Telbezo.Palplus.Base
{
    using System;

    /// <summary>
    /// Generic class that shall be used to identify the edges that connect 
    /// two instances of Graph.
    /// </summary>
    /// <typeparam name="TVertex">Vertex type</typeparam>
    /// <typeparam name="TEdge">Edge type</typeparam>
    public class Edge<TVertex, TEdge>
        where TVertex : class
        where TEdge : class
    {
        /// <summary>
        /// Target vertex (result of an edge)
        /// </summary>
        private readonly Vertex<TVertex, TEdge> to;

        /// <summary>
        /// Edge data
        /// </summary>
        private readonly TEdge data;

        /// <summary>
        /// Edge length function
        /// </summary>
        private readonly Graph<TVertex, TEdge>.GetEdgeWeightDelegate edgeWeightDelegate;

        /// <summary>
        /// Initializes a new instance of the Edge class.
        /// </summary>
        /// <param name="to">Edge target (result) vertex</param>
        /// <param name="data">Edge data</param>
        /// <param name="edgeWeightDelegate">Edge length function</param>
        public Edge(Vertex<TVertex, TEdge> to, TEdge data, Graph<TVertex, TEdge>.GetEdgeWeightDelegate edgeWeightDelegate)
        {
            if (to == null)
            {
                throw new ArgumentNullException("to");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            this.to = to;
            this.data = data;
            // May be null when the graph was built without a weight delegate.
            this.edgeWeightDelegate = edgeWeightDelegate;
        }

        /// <summary>
        /// Gets or sets the opposite edge on an undirected graph 
        /// (which, incidentally, has the same weight)
        /// </summary>
        public Edge<TVertex, TEdge> BackLink { get; internal set; }

        /// <summary>
        /// Gets the target vertex (result of an edge) of the edge
        /// </summary>
        public Vertex<TVertex, TEdge> ToVertex
        {
            get
            {
                return this.to;
            }
        }

        /// <summary>
        /// Gets the data of the edge
        /// </summary>
        public TEdge Data
        {
            get
            {
                return this.data;
            }
        }

        /// <summary>
        /// Gets the length of the edge
        /// </summary>
        public long Weight
        {
            get
            {
                // The weight is computed on each read and is not cached. With a null delegate this
                // throws NullReferenceException.
                return this.edgeWeightDelegate(this.data);
            }
        }
    }
}
