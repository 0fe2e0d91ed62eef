namespace Telbezo.Palplus.Base.Mathematics {
    using System;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.Base;

    /// <summary>
    /// Represents a 3D Cuboid i.e. a rectangle box.
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    public class Cuboid : IEquatable<Cuboid>, IComparable<Cuboid>, IXmlSerializable {
        /// <summary>
        /// Width runs along x, depth along y and height along z. None is ever negative, and origin
        /// is the corner with the minimum coordinates.
        /// </summary>
        private double width;
        private double depth;
        private double height;
        private Vector origin;

        /// <summary>
        /// Copy constructor. Creates a new cuboid from an existing cuboid.
        /// </summary>
        /// <param name="other">The cuboid to copy from.</param>
        public Cuboid(Cuboid other) {
            // Fields are copied directly without re-validation, because the source already passed
            // the constructor checks.
            this.origin = other.origin;
            this.width = other.width;
            this.depth = other.depth;
            this.height = other.height;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Cuboid"/> class.
        /// </summary>
        /// <param name="origin">The minimum coordinates of the box.</param>
        /// <param name="width">The width of the cuboid (dimension along the x-axis).</param>
        /// <param name="depth">The depth of the cuboid (dimension along the y-axis).</param>
        /// <param name="height">The height of the cuboid (dimension along the z-axis).</param>
        public Cuboid(Vector origin, double width, double depth, double height) {
            if (!origin.Unit.IsUnitCompatible(UnitPool.GetSIUnit("m"))) {
                throw new UnitException("Unit must be compatible with meter");
            }

            // A size of zero is allowed; only negative values throw.
            if (width < 0) {
                throw new ArgumentException("Width must be positive", "width");
            }

            if (depth < 0) {
                throw new ArgumentException("Depth must be positive", "depth");
            }

            if (height < 0) {
                throw new ArgumentException("Height must be positive", "height");
            }

            this.origin = origin;
            this.width = width;
            this.depth = depth;
            this.height = height;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Cuboid"/> class.
        /// </summary>
        /// <param name="origin">Bottom left corner with the minimum coordinates of the box.</param>
        /// <param name="extents">The extents of the cuboid.</param>
        public Cuboid(Vector origin, Vector extents)
            : this(origin, extents.X, extents.Y, extents.Z) {
        }

        /// <summary>
        /// Creates a new cuboid from the given center.
        /// </summary>
        /// <returns>The new cuboid.</returns>
        /// <param name="center">The center of the box.</param>
        /// <param name="width">The width of the cuboid (dimension along the x-axis).</param>
        /// <param name="depth">The depth of the cuboid (dimension along the y-axis).</param>
        /// <param name="height">The height of the cuboid (dimension along the z-axis).</param>
        public static Cuboid FromCenter(Vector center, double width, double depth, double height) {
            // Half of each size is taken off the center on each axis. Center (1, 1, 1) with width
            // 2 gives origin x 0. Negative sizes still throw in the constructor.
            Vector origin = new Vector(
                center.X - width / 2.0,
                center.Y - depth / 2.0,
                center.Z - height / 2.0,
                "m");
            return new Cuboid(origin, width, depth, height);
        }

        /// <summary>
        /// Determines whether this <see cref="Cuboid"/> has an intersection
        /// with the specified <paramref name="cub"/>.
        /// </summary>
        /// <param name="cub">The cuboid to intersect with.</param>
        /// <returns>
        /// <c>true</c> if there is an intersection; otherwise, <c>false</c>.
        /// </returns>
        public bool IntersectsWith(Cuboid cub) {
            if (cub == null) {
                throw new ArgumentNullException("cub");
            }

            // Strict comparisons mean boxes that only touch do not intersect: x 0..1 and x 1..2
            // give false. There is no IsZero shortcut, so a zero-sized box lying strictly inside
            // this one still gives true.
            bool intersects = (cub.origin.X < this.origin.X + this.width) &&
                       (this.origin.X < cub.origin.X + cub.width);

            intersects &= (cub.origin.Y < this.origin.Y + this.depth) &&
                   (this.origin.Y < cub.origin.Y + cub.depth);

            intersects &= (cub.origin.Z < this.origin.Z + this.height) &&
                   (this.origin.Z < cub.origin.Z + cub.height);

            return intersects;
        }

        /// <summary>
        /// Determines whether this <see cref="Cuboid"/> has an intersection
        /// with the specified <paramref name="segment"/>.
        /// </summary>
        /// <param name="segment">The segment to intersect with.</param>
        /// <returns>
        /// <c>true</c> if there is an intersection; otherwise, <c>false</c>.
        /// </returns>
        public bool IntersectsWith(Segment segment) {
            // A zero-sized cuboid never intersects a segment.
            if (this.IsZero) {
                return false;
            }

            // This probably only works correctly for axis aligned segments
            bool intersects = segment.Startpoint.X < this.origin.X + this.width &&
                       this.origin.X < segment.Endpoint.X;

            intersects &= segment.Startpoint.Y < this.origin.Y + this.depth &&
                   this.origin.Y < segment.Endpoint.Y;

            intersects &= segment.Startpoint.Z < this.origin.Z + this.height &&
                   this.origin.Z < segment.Endpoint.Z;

            return intersects;
        }

        /// <summary>
        /// Determines whether this <see cref="Cuboid"/> has an intersection
        /// with the specified point.
        /// </summary>
        /// <param name="point">The point to intersect with.</param>
        /// <returns>
        /// <c>true</c> if there is an intersection; otherwise, <c>false</c>.
        /// </returns>
        public bool IntersectsWith(Point point) {
            if (this.IsZero) {
                return false;
            }

            // Strict comparisons exclude the boundary, so a point lying on a face or edge is
            // outside.
            bool intersects = point.X < this.origin.X + this.width &&
                       this.origin.X < point.X;

            intersects &= point.Y < this.origin.Y + this.depth &&
                   this.origin.Y < point.Y;

            intersects &= point.Z < this.origin.Z + height &&
                   this.origin.Z < point.Z;

            return intersects;
        }

        /// <summary>
        /// Returns a value indicating whether all dimensions of the cuboid are zero.
        /// </summary>
        public bool IsZero {
            get {
                // True only when all three sizes are exactly zero. A flat box with one zero size
                // is not IsZero.
                return this.width == 0 && this.depth == 0 && this.height == 0;
            }
        }

        /// <summary>
        /// Gets the height of the cuboid (dimension along the z-axis).
        /// </summary>
        public double Height {
            get {
                return this.height;
            }
        }

        /// <summary>
        /// Gets the width of the cuboid (dimension along the x-axis).
        /// </summary>
        public double Width {
            get {
                return this.width;
            }
        }

        /// <summary>
        /// Gets the depth of the cuboid (dimension along the y-axis).
        /// </summary>
        public double Depth {
            get {
                return this.depth;
            }
        }

        /// <summary>
        /// Gets the lowest point with the lowest x-, y-, and z-coordinate.
        /// </summary>
        public Vector Origin {
            get {
                return this.origin;
            }
        }

        /// <summary>
        /// Gets the width, depth, and height as <see cref="Vector"/>.
        /// </summary>
        public Vector Extents {
            get {
                // The extents are always labeled in meters.
                return new Vector(this.width, this.depth, this.height, "m");
            }
        }

        /// <summary>
        /// Gets the middle point with the median x-, y-, and z-coordinate.
        /// </summary>
        public Vector Center {
            get {
                // Each coordinate is the origin plus half the size: origin x 0 with width 2 gives
                // center x 1.
                return new Vector(
                    this.origin.X + (this.width / 2.0),
                    this.origin.Y + (this.depth / 2.0),
                    this.origin.Z + (this.height / 2.0),
                    UnitPool.GetSIUnit("m"));
            }
        }

        /// <summary>
        /// Gets the volume of the Cuboid.
        /// </summary>
        public double Volume {
            get {
                return this.width * this.depth * this.height;
            }
        }

        /// <summary>
        /// Gets the maximal x-coordinate.
        /// </summary>
        public double MaxX {
            get {
                return this.origin.X + this.width;
            }
        }

        /// <summary>
        /// Gets the minimal x-coordinate.
        /// </summary>
        public double MinX {
            get {
                return this.origin.X;
            }
        }

        /// <summary>
        /// Gets the maximal y-coordinate.
        /// </summary>
        public double MaxY {
            get {
                return this.origin.Y + this.depth;
            }
        }

        /// <summary>
        /// Gets the minimal y-coordinate.
        /// </summary>
        public double MinY {
            get {
                return this.origin.Y;
            }
        }

        /// <summary>
        /// Gets the maximal z-coordinate.
        /// </summary>
        public double MaxZ {
            get {
                return this.origin.Z + this.height;
            }
        }

        /// <summary>
        /// Gets the minimal z-coordinate.
        /// </summary>
        public double MinZ {
            get {
                return this.origin.Z;
            }
        }

        /// <summary>
        /// Adds the specified vector.
        /// </summary>
        /// <returns>
        /// A new cuboid.
        /// </returns>
        /// <param name="offset">The offset.</param>
        public Cuboid Shift(Vector offset) {
            // Sizes are kept; the constructor re-checks that the shifted origin is still
            // compatible with meters.
            return new Cuboid(this.origin + offset, this.width, this.depth, this.height);
        }

        /// <summary>
        /// Inflates the width, the depth and the height of the cuboid by the specified offset, i.e. applies a dilation by the positive value.
        /// </summary>
        /// <returns>
        /// The new cuboid.
        /// </returns>
        /// <param name="offset">The offset.</param>
        public Cuboid Inflate(double offset) {
            // The offset is the total growth per dimension, split evenly across the two sides. A 1
            // x 1 x 1 box at (0, 0, 0) with offset 0.2 becomes a 1.2 x 1.2 x 1.2 box at (-0.1,
            // -0.1, -0.1). A negative offset shrinks the box and throws once any size would drop
            // below zero.
            Vector origin = new Vector(this.origin.X - 0.5 * offset, this.origin.Y - 0.5 * offset, this.origin.Z - 0.5 * offset, UnitPool.GetSIUnit("m"));
            return new Cuboid(origin, this.width + offset, this.depth + offset, height + offset);
        }

        /// <summary>
        /// Enlarges the height of the cuboid.
        /// </summary>
        /// <returns>
        /// The new cuboid.
        /// </returns>
        /// <param name="additionalHeight">The additional height.</param>
        public Cuboid EnlargeHight(double additionalHeight) {
            // The origin stays fixed, so the box grows upward only. A negative value throws if the
            // height would drop below zero.
            return new Cuboid(this.origin, this.width, this.depth, height + additionalHeight);
        }

        /// <inheritdoc/>
        public override int GetHashCode() {
            unchecked {
                //// references http://stackoverflow.com/questions/263400/what-is-the-best-algorithm-for-an-overridden-system-object-gethashcode/263416#263416

                // Overflow is fine, just wrap
                int hash = 27;
                // Combines the same four values that == compares, in a fixed order. Changing the
                // order changes the hash values.
                hash = (13 * hash) + this.origin.GetHashCode();
                hash = (13 * hash) + this.width.GetHashCode();
                hash = (13 * hash) + this.height.GetHashCode();
                hash = (13 * hash) + this.depth.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <returns>The result of the operator.</returns>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        public static bool operator ==(Cuboid left, Cuboid right) {
            // The casts to object avoid recursing into this operator. When either side is null,
            // the result is true only if both are null.
            if ((object)left == null || (object)right == null) {
                return ReferenceEquals(left, right);
            }
            // Doubles are compared exactly with no tolerance, so boxes that differ by rounding are
            // unequal.
            return left.origin == right.origin &&
                left.Width == right.Width &&
                left.Depth == right.Depth &&
                left.Height == right.Height;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <returns>The result of the operator.</returns>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        public static bool operator !=(Cuboid left, Cuboid right) {
            return !(left == right);
        }

        /// <inheritdoc/>
        public override bool Equals(Object obj) {
            if (obj == null) {
                return false;
            }

            // The as-cast yields null for any other type, which then compares unequal.
            Cuboid other = obj as Cuboid;
            if (other == null) {
                return false;
            }

            return this.Equals(other);
        }

        /// <inheritdoc/>
        public bool Equals(Cuboid other) {
            return this == other;
        }

        /// <inheritdoc/>
        public int CompareTo(Cuboid other) {
            // Only the volume is compared, so two different boxes of equal volume compare as 0
            // even though == is false.
            return this.Volume.CompareTo(other.Volume);
        }

        /// <inheritdoc/>
        public override string ToString() {
            // Uses the invariant culture with three decimals, so the text is the same on every
            // machine.
            return string.Format(
                CultureInfo.InvariantCulture,
                "Cuboid: ({0:f3}/{1:f3}/{2:f3}), {3:f3} x {4:f3} x {5:f3}",
                this.origin.X,
                this.origin.Y,
                this.origin.Z,
                this.width,
                this.depth,
                this.height);
        }

        /// <summary>
        /// Creates the bounding box around the given points.
        /// </summary>
        /// <returns>The bounding box.</returns>
        /// <param name="points">Some points.</param>
        public static Cuboid CreateBoundingBox(params Vector[] points) {
            if (points == null) {
                throw new ArgumentNullException("points");
            }

            if (points.Length == 0) {
                throw new ArgumentException("Cuboid array cannot be empty", "points");
            }

            // The seeds are replaced by the first element, since an empty array is rejected above.
            // A single point gives a zero-sized box at that point.
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            double minZ = double.MaxValue;
            double maxZ = double.MinValue;
            foreach (Vector p in points) {
                minX = Math.Min(minX, p.X);
                maxX = Math.Max(maxX, p.X);
                minY = Math.Min(minY, p.Y);
                maxY = Math.Max(maxY, p.Y);
                minZ = Math.Min(minZ, p.Z);
                maxZ = Math.Max(maxZ, p.Z);
            }

            // The result is always expressed in meters.
            return new Cuboid(new Vector(minX, minY, minZ, UnitPool.GetSIUnit("m")), maxX - minX, maxY - minY, maxZ - minZ);
        }

        /// <summary>
        /// Creates the bounding box around the given cuboids.
        /// </summary>
        /// <returns>The bounding box.</returns>
        /// <param name="cuboids">Some cuboids.</param>
        public static Cuboid CreateBoundingBox(params Cuboid[] cuboids) {
            if (cuboids == null) {
                throw new ArgumentNullException("cuboids");
            }

            if (cuboids.Length == 0) {
                throw new ArgumentException("Cuboid array cannot be empty", "cuboids");
            }

            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            double minZ = double.MaxValue;
            double maxZ = double.MinValue;
            foreach (Cuboid c in cuboids) {
                // A null element anywhere in the array aborts the whole call.
                if (c == null) {
                    throw new ArgumentException("Cuboid array contains null elements", "cuboids");
                }

                minX = Math.Min(minX, c.MinX);
                maxX = Math.Max(maxX, c.MaxX);
                minY = Math.Min(minY, c.MinY);
                maxY = Math.Max(maxY, c.MaxY);
                minZ = Math.Min(minZ, c.MinZ);
                maxZ = Math.Max(maxZ, c.MaxZ);
            }

            return new Cuboid(new Vector(minX, minY, minZ, UnitPool.GetSIUnit("m")), maxX - minX, maxY - minY, maxZ - minZ);
        }

        /// <summary>
        /// Reads the XML representation of a cuboid into this instance.
        /// </summary>
        /// <param name="reader">The xml reader to read from. </param>
        public void ReadXml(XmlReader reader) {
            // Every attribute is required. Numbers are parsed before the unit is known and are
            // taken to be in the unit named by the unit attribute.
            if (!reader.MoveToAttribute("x")) {
                throw new XmlException("missing required attribute x");
            }

            double x = reader.ReadContentAsDouble();
            if (!reader.MoveToAttribute("y")) {
                throw new XmlException("missing required attribute y");
            }

            double y = reader.ReadContentAsDouble();
            if (!reader.MoveToAttribute("z")) {
                throw new XmlException("missing required attribute z");
            }

            double z = reader.ReadContentAsDouble();
            if (!reader.MoveToAttribute("width")) {
                throw new XmlException("missing required attribute width");
            }

            double width = reader.ReadContentAsDouble();
            // Zero is accepted here, as in the constructor; only negative sizes are rejected.
            if (width < 0) {
                throw new XmlException("width must be positive");
            }

            if (!reader.MoveToAttribute("depth")) {
                throw new XmlException("missing required attribute depth");
            }

            double depth = reader.ReadContentAsDouble();
            if (depth < 0) {
                throw new XmlException("depth must be positive");
            }

            if (!reader.MoveToAttribute("height")) {
                throw new XmlException("missing required attribute height");
            }

            double height = reader.ReadContentAsDouble();
            if (height < 0) {
                throw new XmlException("height must be positive");
            }

            if (!reader.MoveToAttribute("unit")) {
                throw new XmlException("missing required attribute unit");
            }

            Unit unit = UnitPool.GetUnit(reader.ReadContentAsString());
            if (!unit.IsUnitCompatible(UnitPool.GetSIUnit("m"))) {
                throw new XmlException("unit must be compatible with meter");
            }

            // Fields are set only after every attribute has passed its checks, so a failed read
            // leaves this instance unchanged. The extents go through a Vector built with the read
            // unit, the same path as the origin coordinates.
            this.origin = new Vector(x, y, z, unit);
            Vector extents = new Vector(width, depth, height, unit);
            this.width = extents.X;
            this.depth = extents.Y;
            this.height = extents.Z;

            // Assumes the element carries no child content. MoveToElement leaves the attributes,
            // and for a non-empty element one Read reaches the end tag; the final Read then steps
            // past the element in both the empty and non-empty forms.
            reader.MoveToElement();
            if (!reader.IsEmptyElement) {
                reader.Read();
            }

            reader.Read();
        }

        /// <summary>
        /// Convert a <see cref="Cuboid"/> into its XML representation.
        /// </summary>
        /// <param name="writer">The XmlWriter to write into.</param>
        public void WriteXml(XmlWriter writer) {
            // Values are written in the origin's unit, converted out of SI, together with that
            // unit's symbol, so ReadXml reads them back in the same unit. A cuboid without a unit
            // is written in meters.
            Unit unit = this.origin.Unit;
            if (unit.Equals(UnitPool.NoUnit)) {
                unit = UnitPool.GetUnit("m");
            }

            writer.WriteStartAttribute("x");
            writer.WriteValue(unit.ConvertFromSI(this.origin.X));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("y");
            writer.WriteValue(unit.ConvertFromSI(this.origin.Y));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("z");
            writer.WriteValue(unit.ConvertFromSI(this.origin.Z));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("width");
            writer.WriteValue(unit.ConvertFromSI(this.width));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("depth");
            writer.WriteValue(unit.ConvertFromSI(this.depth));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("height");
            writer.WriteValue(unit.ConvertFromSI(this.height));
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("unit");
            writer.WriteString(unit.UnitSymbol);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Convert a XML representation of a cuboid into an instance of <see cref="Cuboid"/>.
        /// </summary>
        /// <param name="reader">The xml reader to read from. </param>
        /// <returns>The converted cuboid.</returns>
        public static Cuboid FromXml(XmlReader reader) {
            // The zero-sized placeholder passes the constructor checks; ReadXml then overwrites
            // all four fields.
            var cub = new Cuboid(new Vector(0, 0, 0, "m"), new Vector(0, 0, 0, "m"));
            cub.ReadXml(reader);
            return cub;
        }

        /// <summary>
        /// Convert a <see cref="Cuboid"/> into its XML representation.
        /// </summary>
        /// <param name="writer">The XmlWriter to write into.</param>
        /// <param name="cuboid">The cuboid that should be written.</param>
        /// <param name="namespaceUri"> Target namespace for XML-schema</param>
        public static void ToXml(XmlWriter writer, Cuboid cuboid, string namespaceUri) {
            // WriteXml writes attributes only, so the element is opened and closed here.
            writer.WriteStartElement("Cuboid", namespaceUri);
            cuboid.WriteXml(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Generates the schema for XmlSerialization of a <see cref="Cuboid"/>.
        /// </summary>
        /// <returns>The schema.</returns>
        /// <param name="schemaSet">Schema set.</param>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet) {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            // The base schema is added only when its namespace is not yet in the set, so repeated
            // calls do not add it twice.
            if (schemaSet.Schemas(XmlSerialization.PalPlusApiBaseSchema.TargetNamespace).Count == 0) {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            return new XmlQualifiedName("Cuboid", XmlSerialization.PalPlusApiSchema.TargetNamespace);
        }

        /// <summary>
        /// The schema comes from GenerateSchema, named by the XmlSchemaProvider attribute on the
        /// class.
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema() {
            // Never called!
            return null;
        }

        /// <summary>
        /// Both explicit interface members forward to the public methods, so XmlSerializer and
        /// direct callers share one implementation.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader) {
            this.ReadXml(reader);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer) {
            this.WriteXml(writer);
        }
    }
}
