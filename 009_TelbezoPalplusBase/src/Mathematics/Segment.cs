namespace Telbezo.Palplus.Base.Mathematics {
	/// <summary>
	/// A point in space, in metres.
	/// </summary>
	public struct Point {
		public Point(double x, double y, double z) : this() {
			X = x;
			Y = y;
			Z = z;
		}

		public double X { get; private set; }
		public double Y { get; private set; }
		public double Z { get; private set; }
	}

	/// <summary>
	/// A straight line segment from <see cref="Startpoint"/> to <see cref="Endpoint"/>.
	/// </summary>
	public struct Segment {
		public Segment(Point startpoint, Point endpoint) : this() {
			Startpoint = startpoint;
			Endpoint = endpoint;
		}

		public Point Startpoint { get; private set; }
		public Point Endpoint { get; private set; }
	}
}
