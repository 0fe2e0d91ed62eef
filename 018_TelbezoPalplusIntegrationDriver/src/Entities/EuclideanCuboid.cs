using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.Integration.Driver.Entities
{
    /// <summary>
    /// Euclidean cuboid class.
    /// </summary>
    /// <remarks>
    /// By convention:
    /// * the origin of each cuboid is located in its center;
    /// * the values give for the height (i.e. size in z), width (i.e. size in x) and depth (i.e. size in y) are equal to 1 by default.
    /// </remarks>
    public class EuclideanCuboid
    {
        internal readonly Cuboid CuboidObject;

        /// <summary>
        /// Wraps an existing cuboid without copying it.
        /// </summary>
        internal EuclideanCuboid(Cuboid cuboidObject)
        {
            this.CuboidObject = cuboidObject;
        }

        /// <summary>
        /// Creates a new instance of the euclidian cuboid class.
        /// </summary>
        /// <param name="origin">The origin of the cuboid (Note: no unit must be provided).</param>
        /// <param name="width">The width (i.e. size in x) of the cuboid.</param>
        /// <param name="depth">The depth (i.e. size in y) of the cuboid.</param>
        /// <param name="height">The height (i.e. size in z) of the cuboid.</param>
        public EuclideanCuboid(EuclideanVector origin, double width, double depth, double height)
        {
            this.CuboidObject = new Cuboid(origin.VectorObject, width, depth, height);
        }

        /// <summary>
        /// Gets the unit symbol for quantities of this vector.
        /// </summary>
        public string Unit
        {
            get
            {
                // A unitless origin yields an empty string rather than null.
                if (CuboidObject.Origin.Unit == null)
                {
                    return string.Empty;
                }
                else
                {
                    return CuboidObject.Origin.Unit.UnitSymbol;
                }
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current cuboid object.
        /// </summary>
        /// <param name="obj">The actual cuboid object to compare to the current one.</param>
        /// <returns>True if both cuboid objects are the same, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            var euclideanCuboid = obj as EuclideanCuboid;
            if(euclideanCuboid == null)
            {
                return false;
            }

            // Equality and hash code both defer to the wrapped cuboid, keeping the two consistent.
            return this.CuboidObject.Equals(euclideanCuboid.CuboidObject);
        }

        /// <summary>
        /// Gets the Hashcode of the cuboid.
        /// </summary>
        /// <returns>The Hashcode of the cuboid.</returns>
        public override int GetHashCode()
        {
            return this.CuboidObject.GetHashCode();
        }

        /// <summary>
        /// Gets a string representing the cuboid.
        /// </summary>
        /// <returns>A string representing the cuboid.</returns>
        public override string ToString()
        {
            return this.CuboidObject.ToString();
        }
    }
}
