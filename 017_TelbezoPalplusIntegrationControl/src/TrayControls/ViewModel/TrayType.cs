namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;
   using System.Linq;
   using System.Text;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Media.Animation;

   using Telbezo.Palplus.Base;
   using Telbezo.Palplus.Controls.Base;
   using Telbezo.Palplus.PalPlusApi;
   using Telbezo.Palplus.PalPlusObjects.MachineObjects;
   using Telbezo.Palplus.PalPlusObjects.Spezialized;

   /// <summary>
   /// WPF ViewModel for PalPlusObjects.MachineObjects.RackType.
   /// </summary>
   public class TrayType : ViewModelBase
   {
      /// <summary>
      /// Constant to check if KBS_RackTypeRectangle.IndexingOrientation == 1
      /// </summary>
      public const int IndexingOrientationRowsX = 1;

      /// <summary>
      /// Constant to check if KBS_RackTypeRectangle.IndexingOrientation == 2
      /// </summary>
      public const int IndexingOrientationColumnsY = 2;

      private readonly string name;

      private int columns;

      private int rows;

      private readonly int slotSpan;

      private readonly double lengthX;

      private readonly double lengthY;

      private readonly double vialDiameter;

      private readonly List<Cavity> cavities = new List<Cavity>();

      private readonly IMachineObjectData trayTypeObject;

      private readonly Point firstCavityOffset;

      private readonly Point alternateCavityOffset;

      private readonly int indexingOrientation;

      private readonly double totalColumnLengthX;

      private readonly double totalRowLengthY;

      /// <summary>
      /// Initializes a new instance of the <see cref="TrayType"/> class.
      /// </summary>
      /// <param name="name">String to identifiy the RackType.</param>
      /// <param name="columns">Number of columns.</param>
      /// <param name="rows">Number of rows.</param>
      /// <param name="slotSpan">Number of occupied slots.</param>
      /// <param name="vialDiameter">Diameter of vials.</param>
      /// <remarks>
      /// no public constructor for a special/overriden case
      /// </remarks>
      private TrayType(string name, int columns, int rows, int slotSpan, double vialDiameter)
      {
         // Sentinel-only constructor. It has no machine object, so TrayKind is None and the
         // orientation is 0.
         this.name = name;
         this.columns = columns;
         this.rows = rows;
         this.slotSpan = slotSpan;
         this.vialDiameter = vialDiameter;
         // Fixed footprint in meters. Y scales with the slot span, so one slot gives 0.0857.
         this.lengthX = 0.1283;
         this.lengthY = this.slotSpan * 0.0857;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="TrayType"/> class.
      /// </summary>
      /// <param name="trayTypeObject">RackTypeRectangle.</param>
      public TrayType(RackTypeRectangle trayTypeObject)
      {
         if (trayTypeObject == null)
         {
            throw new ArgumentNullException("trayTypeObject");
         }

         this.trayTypeObject = trayTypeObject;
         this.name = trayTypeObject.Name;

         // Every property is read through .Value, so any unset value on the machine object fails
         // here.
         this.columns = trayTypeObject.Columns.Value;
         this.rows = trayTypeObject.Rows.Value;
         this.slotSpan = trayTypeObject.SlotSpan.Value;
         this.vialDiameter = trayTypeObject.CavityDiameter.Value;
         this.lengthX = trayTypeObject.LengthX.Value;
         this.lengthY = trayTypeObject.LengthY.Value;
         this.totalColumnLengthX = trayTypeObject.TotalColumnLengthX.Value;
         this.totalRowLengthY = trayTypeObject.TotalRowLengthY.Value;
         this.indexingOrientation = trayTypeObject.IndexingOrientation.Value;
         this.firstCavityOffset = new Point(
            trayTypeObject.FirstSampleOffset.Value.X,
            trayTypeObject.FirstSampleOffset.Value.Y);
         this.alternateCavityOffset = new Point(
            trayTypeObject.AlternateSampleOffset.Value.X,
            trayTypeObject.AlternateSampleOffset.Value.Y);
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="TrayType"/> class.
      /// </summary>
      /// <param name="trayTypeObject">RackTypeCustom.</param>
      public TrayType(RackTypeCustom trayTypeObject)
      {
         if (trayTypeObject == null)
         {
            throw new ArgumentNullException("trayTypeObject");
         }

         this.trayTypeObject = trayTypeObject;
         this.name = trayTypeObject.Name;

         // Custom types leave columns, rows and orientation at 0 until SetCavitiyColumnAndRow
         // derives them. The total spans equal the overall lengths. A custom rack has no slot span
         // of its own and occupies one slot.
         this.slotSpan = 1;
         this.vialDiameter = trayTypeObject.CavityDiameter.Value;
         this.lengthX = trayTypeObject.LengthX.Value;
         this.lengthY = trayTypeObject.LengthY.Value;
         this.totalColumnLengthX = trayTypeObject.LengthX.Value;
         this.totalRowLengthY = trayTypeObject.LengthY.Value;

         // Zero offsets place cavities only by their own offsets, and they disable the staggered
         // branch of GetVialPosition.
         this.firstCavityOffset = new Point(
            0,
            0);
         this.alternateCavityOffset = new Point(
            0,
            0);
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="TrayType"/> class.
      /// </summary>
      /// <param name="trayTypeObject">WellPlateTypeRectangle.</param>
      public TrayType(WellPlateTypeRectangle trayTypeObject)
      {
         if (trayTypeObject == null)
         {
            throw new ArgumentNullException("trayTypeObject");
         }

         this.trayTypeObject = trayTypeObject;
         this.name = trayTypeObject.Name;

         this.columns = trayTypeObject.Columns.Value;
         this.rows = trayTypeObject.Rows.Value;
         // A well plate always occupies exactly one slot.
         this.slotSpan = 1;
         this.vialDiameter = trayTypeObject.CavityDiameter.Value;
         this.lengthX = trayTypeObject.LengthX.Value;
         this.lengthY = trayTypeObject.LengthY.Value;
         this.totalColumnLengthX = trayTypeObject.TotalColumnLengthX.Value;
         this.totalRowLengthY = trayTypeObject.TotalRowLengthY.Value;
         this.indexingOrientation = trayTypeObject.IndexingOrientation.Value;
         this.firstCavityOffset = new Point(
            trayTypeObject.FirstSampleOffset.Value.X,
            trayTypeObject.FirstSampleOffset.Value.Y);
         // With a zero alternate offset, well plates are never laid out staggered.
         this.alternateCavityOffset = new Point(
            0,
            0);
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="TrayType"/> class.
      /// </summary>
      /// <param name="trayTypeObject">WellPlateTypeCustom.</param>
      public TrayType(WellPlateTypeCustom trayTypeObject)
      {
         if (trayTypeObject == null)
         {
            throw new ArgumentNullException("trayTypeObject");
         }

         this.trayTypeObject = trayTypeObject;
         this.name = trayTypeObject.Name;

         // A well plate always occupies exactly one slot.
         this.slotSpan = 1;
         this.vialDiameter = trayTypeObject.CavityDiameter.Value;
         this.lengthX = trayTypeObject.LengthX.Value;
         this.lengthY = trayTypeObject.LengthY.Value;
         this.totalColumnLengthX = trayTypeObject.LengthX.Value;
         this.totalRowLengthY = trayTypeObject.LengthY.Value;

         this.firstCavityOffset = new Point(
            0,
            0);
         this.alternateCavityOffset = new Point(
            0,
            0);
      }

      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      public TrayKind TrayKind
      {
         get
         {
            if (this.trayTypeObject == null)
            {
               return TrayKind.None;
            }

            // The kind is recognized only by these exact description names. Anything else,
            // including a differently cased name, is Unknown.
            if (this.trayTypeObject.DescriptionName == "RackTypeRectangleDescription")
            {
               return TrayKind.RackRectangle;
            }

            if (this.trayTypeObject.DescriptionName == "RackTypeCustomDescription")
            {
               return TrayKind.RackCustom;
            }

            if (this.trayTypeObject.DescriptionName == "WellPlateTypeRectangleDescription")
            {
               return TrayKind.WellPlateRectangle;
            }

            if (this.trayTypeObject.DescriptionName == "WellPlateTypeCustomDescription")
            {
               return TrayKind.WellPlateCustom;
            }

            return TrayKind.Unknown;
         }
      }

      public double RowLengthY
      {
         get
         {
            // Row pitch is the total span divided by the gaps between rows. For example, 0.09 m
            // over 10 rows gives 0.01 m. With 1 row there is no gap, so the pitch is 0.
            return this.Rows > 1 ? this.totalRowLengthY / (this.Rows - 1) : 0;
         }
      }

      public double ColumnLengthX
      {
         get
         {
            // Column pitch follows the same rule: 0.099 m over 12 columns gives 0.009 m. One
            // column gives 0.
            return this.Columns > 1 ? this.totalColumnLengthX / (this.Columns - 1) : 0;
         }
      }

      public string Name
      {
         get { return this.name; }
      }

      /// <summary>
      /// Gets the number of columns.
      /// </summary>
      public int Columns
      {
         get { return this.columns; }
      }

      public int Rows
      {
         get { return this.rows; }
      }

      /// <summary>
      /// Gets the number of occupied slots.
      /// </summary>
      public int SlotSpan
      {
         get { return this.slotSpan; }
      }

      public double LengthX
      {
         get { return this.lengthX; }
      }

      public double LengthY
      {
         get { return this.lengthY; }
      }

      public bool IsCustomTray
      {
         get
         {
            // Derived from TrayKind on every call, so a type with no machine object is never
            // custom.
            return this.TrayKind == TrayKind.RackCustom || this.TrayKind == TrayKind.WellPlateCustom;
         }
      }

      /// <summary>
      /// Indexing Orientation
      /// </summary>
      public int IndexingOrientation
      {
         get { return this.indexingOrientation; }
      }

      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      public void AddCavity(RackCavity cavity)
      {
         if (cavity == null)
         {
            throw new ArgumentNullException("cavity");
         }

         // Offsets are taken in SI units (meters). Column and row start at 0 until
         // SetCavitiyColumnAndRow assigns them.
         var custom = new Cavity(cavity.Index.Value, new Point(cavity.Offset.Value.QuantityX.ValueSI, cavity.Offset.Value.QuantityY.ValueSI));

         this.cavities.Add(custom);
      }

      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      public void AddCavity(WellPlateCavity cavity)
      {
         if (cavity == null)
         {
            throw new ArgumentNullException("cavity");
         }

         var custom = new Cavity(cavity.Index.Value, new Point(cavity.Offset.Value.QuantityX.ValueSI, cavity.Offset.Value.QuantityY.ValueSI));

         this.cavities.Add(custom);
      }

      public IEnumerable<Cavity> Cavities
      {
          get
          {
              return this.cavities;
          }
      }

      /// <summary>
      /// Berechnet die Position einer Vial in diesem Tray.
      /// </summary>
      /// <param name="vial">Vial mit Kavitaetskoordinaten</param>
      /// <returns>Vialposition in WPF-Koordinaten (Drehpunkt ist
      /// die Mitte der Kavitaet)</returns>
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      public Point GetVialPosition(Position vial)
      {
         // Koordinaten relative zur ersten Kavitaet
         var c = vial.Column;
         var r = vial.Row;
         var pt = new Point();
         // The staggered layout applies only when both alternate offset components are nonzero. A
         // zero on either axis keeps the regular grid.
         if (this.alternateCavityOffset.X != 0 && this.alternateCavityOffset.Y != 0)
         {
            // Indexing Orientation
            var isOddRow = this.indexingOrientation == IndexingOrientationRowsX 
               ? ((r % 2) == 1) 
               : ((c % 2) == 1);

            if (isOddRow)
            {
               // Odd rows (or columns, for column-major orientation) start from the alternate
               // offset and count one pitch fewer. For example, row 3 with pitch 0.01 and
               // alternate Y 0.005 gives Y = 0.025.
               pt = this.alternateCavityOffset;

               // Indexing Orientation
               return this.indexingOrientation == IndexingOrientationRowsX
                  ? new Point((c * this.ColumnLengthX) + pt.X, ((r - 1) * this.RowLengthY) + pt.Y) // correct for/convert 1-based index
                  : new Point(((c - 1) * this.ColumnLengthX) + pt.X, (r * this.RowLengthY) + pt.Y); // correct for/convert 1-based index
            }
         }

         // Regular grid: column 2, pitch 0.009 and offset X 0.014 give X = 0.032.
         pt = this.firstCavityOffset;
         return new Point((c * this.ColumnLengthX) + pt.X, (r * this.RowLengthY) + pt.Y);
      }

      public double VialDiameter
      {
         get { return this.vialDiameter; }
      }

      /// <summary>
      /// Liefert eine Objekt-Referenz auf das dieser View-Model zugrundeliegende Objekt
      /// </summary>
      public MachineObjectReference MachineObjectReference
      {
         get
         {
            if (this.trayTypeObject == null)
            {
               return null;
            }
            else
            {
               return this.trayTypeObject.GetReference();
            }
         }
      }

      /// <summary>
      /// The methode observes the moving next row and column to console and sets column and row in their object 
      /// </summary>
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      public void SetCavitiyColumnAndRow()
      {
         // define counter of row
         var point = 0d;
         // Rows are found as clusters of cavity Y values. Cavities never matched keep the default
         // row 0.
         var row = 0d;
         var countRow = 0;

         // the first row found keeps row 0
         if (this.FindNextRow(row, out point))
         {
            row = point;

            // as long as a row is found (row = nextRow) the loop runs
            while (this.FindNextRow(row, out point))
            {
               countRow++;
               row = point;

               // observe the margin next column to the left and the right 
               var left = point - this.VialDiameter / 2;
               var right = point + this.VialDiameter / 2;

               // is column not given look at all vials and decide wich boundary fits
               foreach (var c in this.cavities)
               {
                  if (c.Point.Y >= left && c.Point.Y <= right)
                  {
                     // boundary fits asign the row
                     c.Row = countRow;
                  }
               }
            }
         }

         // define counter of column
         var pointColumn = 0d;
         var column = 0d;
         var countColumn = 0;

         // the first column found keeps column 0
         if (this.FindNextColumn(column, out pointColumn))
         {
            column = pointColumn;

            // as long as a column is found (columnn = nextRow) the loop runs
            while (this.FindNextColumn(column, out pointColumn))
            {
               // Columns are found the same way on X. Cavities never matched keep column 0.
               column = pointColumn;
               countColumn++;

               // observe the margin next column to the left and the right 
               var left = pointColumn - this.VialDiameter / 2;
               var right = pointColumn + this.VialDiameter / 2;

               // is column not given look at all vials and decide wich boundary fits
               foreach (var c in this.Cavities)
               {
                  if (c.Point.X >= left)
                  {
                     if (c.Point.X <= right)
                     {
                        // boundary fits asign the column
                        c.Column = countColumn;
                     }
                  }
               }
            }
         }

         // Overwrites the counts given at construction. With no cavities both become 1.
         this.columns = countColumn + 1;
         this.rows = countRow + 1;
      }

      /// <summary>
      /// Returns the smallest Y strictly greater than the start plus one radius. Returns false,
      /// leaving row at double.MaxValue, when none exists.
      /// </summary>
      private bool FindNextRow(double startPoint, out double row)
      {
         var limitDown = (this.VialDiameter / 2) + startPoint;

         row = double.MaxValue;
         var isFound = false;

         foreach (var v in this.Cavities)
         {
            if (v.Point.Y > limitDown)
            {
               if (v.Point.Y < row)
               {
                  row = v.Point.Y;
                  isFound = true;
               }
            }
         }

         return isFound;
      }

      /// <summary>
      /// Returns the smallest X strictly greater than the start plus one radius. Returns false,
      /// leaving column at double.MaxValue, when none exists.
      /// </summary>
      private bool FindNextColumn(double startPoint, out double column)
      {
         var limitLeft = (this.VialDiameter / 2) + startPoint;

         column = double.MaxValue;
         var isFound = false;

         foreach (var v in this.Cavities)
         {
            if (v.Point.X > limitLeft)
            {          
               if (v.Point.X < column)
               {
                  column = v.Point.X;
                  isFound = true;
               }
            }
         }

         return isFound;
      }

      [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
      public override string ToString()
      {
         var builder = new StringBuilder();
         builder.Append("[TrayType: ");
         builder.Append(this.name);
         builder.Append(']');
         return builder.ToString();
      }

      /// <summary>
      /// Shared empty sentinel. Trays compare against this instance by reference to detect "no
      /// tray".
      /// </summary>
      public static readonly TrayType None = new TrayType(
         "None",
         0,
         0,
         1,
         0);
   }

   /// <summary>
   /// A single cavity. Index and offset are fixed at creation, while column and row stay settable
   /// so the grid can be derived afterwards.
   /// </summary>
   public class Cavity
   {
      public Cavity(int index, Point point)
         : this(0, 0, index, point)
      {
      }

      public Cavity(int column, int row, int index, Point point)
      {
         this.Column = column;
         this.Row = row;
         this.Index = index;
         this.Point = point;
      }

      public int Index
      {
         get;
         private set;
      }

      public Point Point
      {
         get;
         private set;
      }

      public int Row
      {
         get;
         set;
      }

      public int Column
      {
         get;
         set;
      }

      public override string ToString()
      {
         return string.Format("Point = {0};  Index = {1}; Column = {2};  Row = {3}",this.Point,this.Index,this.Column,this.Row);
      }
   }
}
