/*
 * Wraps a Base.Mathematics Vector so it can be exposed through the driver API. Components can be
 * read as plain doubles or as Quantity wrappers. Equality, hashing and text are all delegated to
 * the wrapped vector, so two wrappers agree whenever their inner vectors agree.
 */
namespace Telbezo.Palplus.Integration.Driver.Entities
{
    using Telbezo.Palplus.Base.Mathematics;

    public class EuclideanVector
    {
        /// <summary>
        /// Internal so other driver classes can build a wrapper from, or read back, the underlying
        /// Vector.
        /// </summary>
        internal readonly Vector VectorObject;

        internal EuclideanVector(Vector vectoObject)
        {
            this.VectorObject = vectoObject;
        }

        public EuclideanVector(double x, double y, double z) 
        {
            this.VectorObject = new Vector(x, y, z);
        }

        public EuclideanVector(double x, double y, double z, string unit) 
        {
            this.VectorObject = new Vector(x, y, z, unit);
        }

        /// <summary>
        /// Each Quantity is unwrapped through its QuantityObject before the Vector is built.
        /// </summary>
        public EuclideanVector(Quantity x, Quantity y, Quantity z)
        {
            this.VectorObject = new Vector(x.QuantityObject, y.QuantityObject, z.QuantityObject);
        }
        
        public string Unit
        {
            get
            {
                // A vector without a unit reports an empty string rather than null.
                return (this.VectorObject.Unit == null) ? string.Empty : VectorObject.Unit.UnitSymbol;
            }
        }

        public double X
        {
            get
            {
                return this.VectorObject.X;
            }
        }

        public double Y
        {
            get
            {
                return this.VectorObject.Y;
            }
        }

        public double Z
        {
            get
            {
                return this.VectorObject.Z;
            }
        }
        
        /// <summary>
        /// Each read builds a new Quantity wrapper around the component, so two reads give distinct
        /// wrapper objects.
        /// </summary>
        public Quantity QuantityX
        {
            get
            {
                return new Quantity(this.VectorObject.QuantityX);
            }
        }

        public Quantity QuantityY
        {
            get
            {
                return new Quantity(this.VectorObject.QuantityY);
            }
        }

        public Quantity QuantityZ
        {
            get
            {
                return new Quantity(this.VectorObject.QuantityZ);
            }
        }
        
        /// <summary>
        /// Only another EuclideanVector can be equal; null and any other type give false before the
        /// inner vectors are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            EuclideanVector other = obj as EuclideanVector;
            if (other == null)
            {
                return false;
            }
            return this.VectorObject.Equals(other.VectorObject);
        }
        
        /// <summary>
        /// Uses the inner vector's hash so it stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.VectorObject.GetHashCode();
        }
        
        public override string ToString()
        {
            return this.VectorObject.ToString();
        }
    }
}
