/*
 * Represents a three-component vector whose components are always stored in SI values, with a
 * separate unit used only for input conversion, display and XML output. Constructors convert
 * incoming numbers to SI, and readers such as QuantityX/Y/Z, ToString and WriteXml convert them
 * back through the current unit. Arithmetic results usually carry the SI unit of the source
 * vector. Equality, comparison and the arithmetic operators only require that units be compatible,
 * not identical. XML round-trips go through attributes x, y, z and unit, with FromXml and ToXml
 * adding the element wrapper.
 */
using System;

using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.Mathematics
{
    /// <summary>
    /// 3d vector with a related unit
    /// </summary>
	[XmlSchemaProvider("GenerateSchema")]
    public struct Vector : IEquatable<Vector>, IComparable<Vector>, IComparable, IXmlSerializable
    {

        /// <summary>
        /// These presets use the unitless constructor, so they carry NoUnit.
        /// </summary>
        public static readonly Vector NegativeUnitX = new Vector(-1, 0, 0);
        public static readonly Vector NegativeUnitY = new Vector(0, -1, 0);
        public static readonly Vector NegativeUnitZ = new Vector(0, 0, -1);
        public static readonly Vector UnitX = new Vector(1, 0, 0);
        public static readonly Vector UnitY = new Vector(0, 1, 0);
        public static readonly Vector UnitZ = new Vector(0, 0, 1);
        public static readonly Vector Zero = new Vector(0, 0, 0);

        /// <summary>
        /// This stays null in a default-constructed struct, such as the one FromXml starts from;
        /// read it through the Unit property to get the NoUnit fallback.
        /// </summary>
        private Unit unit;

		/// <summary>
		/// The components hold SI values regardless of which unit the vector displays.
		/// </summary>
		private double x;
		private double y;
		private double z;

        /// <summary>
        /// constructor without unit. assigns the NoUnit
        /// </summary>
		public Vector(double x, double y, double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
            // A unitless vector takes its numbers as given, with no conversion.
            unit = UnitPool.NoUnit;
		}

        /// <summary>
        /// convert with the given unit to the SI unit and save it as SI
        /// </summary>
		public Vector(double x, double y, double z, Unit unit)
		{
            // The display unit is kept, but the stored numbers are already in SI.
            this.x = unit.ConvertToSI(x);
            this.y = unit.ConvertToSI(y);
            this.z = unit.ConvertToSI(z);
            this.unit = unit;
		}

        /// <summary>
        /// helper construtor that will interpret the unitSymbol and calls the
        /// other constructor
        /// </summary>
        public Vector(double x, double y, double z, string unitSymbol):this(x,y,z,UnitPool.GetUnit(unitSymbol))
        {
        }

        /// <summary>
        /// use the given values which may have different units. if the
        /// units are the same as it would be for real vectors, then the
        /// Vector will preserve the unit, else it apply the SI unit.
        /// </summary>
        public Vector(Quantity x, Quantity y, Quantity z)
        {
            // Compatibility is checked pairwise, x against y and y against z, so all three end up
            // mutually compatible only through that chain.
            if (
                !x.Unit.IsUnitCompatible(y.Unit) ||
                !y.Unit.IsUnitCompatible(z.Unit)
                ) {
                throw new ArgumentException("incompatible units");
            }
            // Reference identity of the unit objects decides this, so three equal-looking but
            // distinct unit instances still fall back to the SI unit.
            if ((object)x.Unit == (object)y.Unit && (object)y.Unit == (object)z.Unit) {
                this.x = x.ValueSI;
                this.y = y.ValueSI;
                this.z = z.ValueSI;
                this.unit = x.Unit;
            } else {
                this.x = x.ValueSI;
                this.y = y.ValueSI;
                this.z = z.ValueSI;
                this.unit = x.Unit.SIUnit;
            }
        }

        public Vector(Vector other)
        {
            this.x = other.x;
            this.y = other.y;
            this.z = other.z;
            this.unit = other.unit;
        }

        /// <summary>
        /// Only the label changes: the SI numbers are copied unconverted, so the same physical
        /// vector is shown in the new unit.
        /// </summary>
        public Vector(Vector other,Unit unit)
        {
            this.x = other.x;
            this.y = other.y;
            this.z = other.z;
            this.unit = unit;
        }

        /// <summary>
        /// helper construtor that will interpret the unitSymbol and calls the
        /// other constructor
        /// </summary>
        public Vector(Vector other, string unitSymbol) 
        {
            this.x = other.x;
            this.y = other.y;
            this.z = other.z;
            // The symbol is resolved through UnitPool without converting the copied SI values.
            this.unit = UnitPool.GetUnit(unitSymbol);
        }

        public double Z {
			get { return z; }
		}

        public double Y
        {
            get { return y; }
        }

        [XmlAttribute(AttributeName = "X")]
        public double X
        {
			get { return x; }
		}

        /// <summary>
        /// convert Z back into the currently assigned unit
        /// </summary>
        public Quantity QuantityZ
        {
			// The stored SI value is converted back to the display unit on every read.
			get { return new Quantity(Unit.ConvertFromSI(z), Unit); }
        }

        /// <summary>
        /// convert Y back into the currently assigned unit
        /// </summary>
        public Quantity QuantityY
        {
            get { return new Quantity(Unit.ConvertFromSI(y), Unit); }
        }

        /// <summary>
        /// convert X back into the currently assigned unit
        /// </summary>
        [XmlAttribute(AttributeName = "X")]
        public Quantity QuantityX
        {
            get { return new Quantity(Unit.ConvertFromSI(x), Unit); }
        }

        /// <summary>
        /// returns Unit if not undefined, else the NoUnit is returned
        /// </summary>
        public Unit Unit
        {
            // Default structs have a null unit, so every consumer of Unit sees NoUnit instead.
            get { return unit ?? UnitPool.NoUnit; }
        }
        #region Derived Properties
        public bool IsZero
        {
            // Each component is tested separately through Machine.IsZero rather than by comparing
            // the length with zero.
            get { return Machine.IsZero(x) && Machine.IsZero(y) && Machine.IsZero(z); }
        }

		public double LengthSquared
		{
			get { return x*x + y*y + z*z;}
		}

		public double Length
		{
			get { return Math.Sqrt(x*x + y*y + z*z);}
		}

        public Quantity LengthQuantity
        {
            // Length is computed from SI components, so it is paired with the SI unit rather than
            // the display unit.
            get { return new Quantity(Length,Unit.SIUnit); }
        }
        #endregion

        #region Operations
        /// <summary>
        /// returns a vector with all entries negated
        /// </summary>
        public Vector Negate()
        {
            // X, Y and Z are already SI values, and the result is labelled with the SI unit, so
            // the display unit is dropped.
            return new Vector(-X, -Y, -Z,Unit.SIUnit);
        }

        public Vector NegateX()
        {
            return new Vector(-X, Y, Z, Unit.SIUnit);
        }

        public Vector NegateY()
        {
            return new Vector(X, -Y, Z, Unit.SIUnit);
        }

        public Vector NegateZ()
        {
            return new Vector(X, Y, -Z, Unit.SIUnit);
        }

        public Vector Project()
        {
            // Projects onto the XY plane by zeroing z, with the result in the SI unit.
            return new Vector(x, y, 0, Unit.SIUnit);
        }

        public Vector Cross(Vector other, Unit newUnit)
        {
            // A null target unit falls back to NoUnit.
            if (newUnit == null) {
                newUnit = UnitPool.NoUnit;
            }
            // The SI components are combined and kept as SI; newUnit only becomes the display
            // unit of the result.
            double numberX = y * other.z - z * other.y;
            double numberY = other.x * z - other.z * x;
            double numberZ = x * other.y - y * other.x;

            return new Vector(new Vector(numberX, numberY, numberZ), newUnit);
        }

        public double Dot(Vector other)
        {
            return x * other.x + y * other.y + z * other.z;
        }

        /// <summary>
        /// reduce vector to length 1
        /// </summary>
        public Vector Normalize()
        {
            // A zero-length vector keeps factor 0, so Normalize returns the zero vector instead of
            // dividing by zero.
            double factor = 0;
            double length = Length;

            if (length != 0)
                factor = 1 / length;

            double vx = x * factor;
            double vy = y * factor;
            double vz = z * factor;

            return new Vector(vx, vy, vz, Unit.SIUnit);
        }

        #endregion

        #region Comparisons

        /// <summary>
        /// return a string representation of the vector.
        /// </summary>
        public override string ToString()
        {
            // Each component is converted back to the display unit, formatted with four decimals
            // under the invariant culture, and followed by the unit's text.
            return String.Format(CultureInfo.InvariantCulture, "{0:F4}", Unit.ConvertFromSI(X)) + Unit + String.Format(CultureInfo.InvariantCulture, " {0:F4}", Unit.ConvertFromSI(Y)) + Unit + String.Format(CultureInfo.InvariantCulture, " {0:F4}", Unit.ConvertFromSI(Z)) + Unit;
        }

        public bool EpsilonEquals(Vector other)
        {
            return EpsilonEquals(other, Machine.DefaultNumericalPrecision);
        }

        public bool EpsilonEquals(Vector other, double precision)
        {
            // Incompatible units make the vectors unequal, with no exception thrown.
            if (!Unit.IsUnitCompatible(other.Unit))
                return false;
            return EpsilonEquals(other.x, other.y, other.z, precision);
        }

        public bool EpsilonEquals(double otherX, double otherY, double otherZ, double precision)
        {
            // The L1 norms of both vectors scale the tolerance, making the test relative. For
            // example, with (1,0,0) against (1.0000001,0,0) and precision 1e-6, diffsum is about
            // 2, the tolerance becomes 2e-6, and the difference of 1e-7 passes.
            double sum1 = Math.Abs(x) + Math.Abs(y) + Math.Abs(z);
            double sum2 = Math.Abs(otherX) + Math.Abs(otherY) + Math.Abs(otherZ);
            double diffsum = sum1 + sum2;

            // if one of the sums is zero -> no vetor available to do the test
            if (sum1 == 0 || sum2 == 0)
                diffsum = 1.0;

            // if both vectors are equal no further calculation is nesseccary
            // luckly we dont need a precision here
            if (x == otherX && y == otherY && z == otherZ)
                return true;

            // If both vectors together are smaller than precision, they count as equal without a
            // per-component check.
            if (diffsum < precision)
                return true;

            precision *= diffsum;

            return
                Math.Abs(x - otherX) < precision &&
                Math.Abs(y - otherY) < precision &&
                Math.Abs(z - otherZ) < precision;
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a boxed Vector, including null, is unequal.
            return (obj is Vector) && Equals((Vector)obj);
        }

        public override int GetHashCode()
        {
            int hash = 27;
            hash = 13 * hash + x.GetHashCode();
            hash = 13 * hash + y.GetHashCode();
            hash = 13 * hash + z.GetHashCode();
            // Only the SI unit symbol is mixed in, so vectors that differ only in display unit but
            // share an SI unit hash alike, matching ==.
            hash = 13 * hash + Unit.SIUnitSymbol.GetHashCode();
            return hash;
        }
        #endregion

        #region Operators

        /// <summary>
        /// This delegates to ==, so exact SI components plus unit compatibility decide equality.
        /// </summary>
        public bool Equals(Vector other)
        {
            return this == other;
        }

        public static bool operator ==(Vector left, Vector right)
        {
            if (!left.Unit.IsUnitCompatible(right.Unit))
                return false;
            // The comparison is exact on SI values; 1000 mm and 1 m with equal components are
            // equal.
            return left.x == right.x && left.y == right.y && left.z == right.z;
        }

        public static bool operator !=(Vector left, Vector right)
        {
            return !(left == right);
        }


        public static Vector operator -(Vector value)
        {
            return new Vector(-value.X, -value.Y, -value.Z, value.Unit.SIUnit);
        }

        public static Vector operator *(double scalar, Vector vector)
        {
            // Scaling works on SI values, and the result is labelled with the SI unit.
            return (new Vector(scalar * vector.x, scalar * vector.y, scalar * vector.z, vector.Unit.SIUnit));
        }

        public static Vector operator *(Vector vector, double scalar)
        {
            return (scalar * vector);
        }

        public static Vector operator +(Vector left, Vector right)
        {
            // Compatible units are enough, because both sides are already in SI; the sum takes the
            // SI unit of the left operand.
            if (left.Unit.IsUnitCompatible(right.Unit)) {
                return new Vector(left.x + right.x, left.y + right.y, left.z + right.z, left.Unit.SIUnit);
            } else {
                throw new ArgumentException("can't add incompatible unit: " + right.Unit.UnitSymbol);
            }

        }

        public static Vector operator -(Vector left, Vector right)
        {
            if (left.Unit.IsUnitCompatible(right.Unit)) {
                return new Vector(left.x - right.x, left.y - right.y, left.z - right.z,left.Unit.SIUnit);
            } else {
                throw new ArgumentException("can't subtract incompatible unit: " + right.Unit.UnitSymbol);
            }
        }

        /// <summary>
        /// These operators return CompareTo's int, not a bool.
        /// </summary>
        public static int operator >(Vector left, Vector right)
        {
            return left.CompareTo(right);
        }

        public static int operator <(Vector left, Vector right)
        {
            return right.CompareTo(left);
        }

        #endregion

        #region IComparable<Vector> Members

        public int CompareTo(Vector other)
        {
            // Unlike ==, which returns false, incompatible units throw here.
            if (!Unit.IsUnitCompatible(other.Unit))
                throw new UnitException("Incompatible units");
            // Components are compared one by one. The result is 1 only when every component is
            // greater or equal, so (1,0,0) against (0,1,0) gives -1 in both directions.
            if (x == other.x && y == other.y && z == other.z) {
                return 0;
            } else if (x >= other.x && y >= other.y && z >= other.z) {
                return 1;
            }
            return -1;
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (!(obj is Vector))
                throw new ArgumentException("obj is not a Vector", "obj");
            return CompareTo((Vector)obj);
        }

        #endregion

        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            ReadXml(reader);
        }

        public void ReadXml(XmlReader reader)
        {
            // All four attributes are mandatory and are read in the order x, y, z, unit. The raw
            // numbers are buffered because conversion to SI needs the unit, which is read last.
            if (!reader.MoveToAttribute("x")) {
                throw new XmlException("missing required attribute x");
            }
            double writtenX = reader.ReadContentAsDouble();

            if (!reader.MoveToAttribute("y")) {
                throw new XmlException("missing required attribute y");
            }
            double writtenY = reader.ReadContentAsDouble();

            if (!reader.MoveToAttribute("z")) {
                throw new XmlException("missing required attribute z");
            }
            double writtenZ = reader.ReadContentAsDouble();

            if (!reader.MoveToAttribute("unit")) {
                throw new XmlException("missing required attribute unit");
            }

            this.unit =  UnitPool.GetUnit(reader.ReadContentAsString());
            // The file holds values in the written unit; they are turned back into SI to keep the
            // storage rule.
            this.x = this.unit.ConvertToSI(writtenX);
            this.y = this.unit.ConvertToSI(writtenY);
            this.z = this.unit.ConvertToSI(writtenZ);

            // The reader returns from the attribute to the element. An empty element is passed
            // with one Read, otherwise one Read enters the content and a second moves past the
            // next node.
            reader.MoveToElement();
            if (!reader.IsEmptyElement) {
              reader.Read();
            }
            reader.Read();
        }

        public void WriteXml(XmlWriter writer)
        {
            Unit writeUnit = this.Unit;
            // A NoUnit vector is written as metres, so after a round trip through ReadXml it comes
            // back with unit "m" and unchanged SI values.
            if (writeUnit.Equals(UnitPool.NoUnit))
                writeUnit = UnitPool.GetUnit("m");

            // Only attributes are written; the enclosing element comes from ToXml or from the
            // XmlSerializer.
            writer.WriteStartAttribute("x");
            writer.WriteValue(writeUnit.ConvertFromSI(x));
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("y");
            writer.WriteValue(writeUnit.ConvertFromSI(y));
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("z");
            writer.WriteValue(writeUnit.ConvertFromSI(z));
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("unit");
            // The symbol is written so that ReadXml can resolve the same unit through UnitPool and
            // convert the values back to SI.
            writer.WriteString(writeUnit.UnitSymbol);
            writer.WriteEndAttribute();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            WriteXml(writer);
        }
        #endregion

        #region static XML Serialization methods
        /// <summary>
        /// The XmlSchemaProvider attribute on the struct names this method. The base schema is
        /// added only when its namespace is not already present in the set.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            if (schemaSet.Schemas(XmlSerialization.PalPlusApiBaseSchema.TargetNamespace).Count == 0) {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            // The returned name ties the struct to the "Vector" type in the API schema's
            // namespace.
            return new XmlQualifiedName("Vector", XmlSerialization.PalPlusApiSchema.TargetNamespace);
        }

        public static Vector FromXml(XmlReader reader)
        {
            // The default struct starts with a null unit and zero components; ReadXml overwrites
            // both.
            Vector vector = new Vector();
            vector.ReadXml(reader);
            return vector;
        }

        public static void ToXml(XmlWriter writer, Vector vector, String namespaceUri)
        {
            // The element is opened here because WriteXml writes only attributes, and it is closed
            // after them.
            writer.WriteStartElement("Vector", namespaceUri);
            vector.WriteXml(writer);
            writer.WriteEndElement();
        }

        #endregion
    }
}
