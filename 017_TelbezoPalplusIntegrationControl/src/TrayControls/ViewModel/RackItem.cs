/*
 * Wraps the machine-object vial and liner type definitions behind one abstract RackItemType, so
 * slots can treat both alike when they offer and match rack item types. Each wrapper rejects a
 * null object and reads the diameter once at construction. Name and the machine object reference
 * are read live from the wrapped object on each access. TraySlot compares Diameter against a tray
 * type's vial diameter to decide which items fit.
 */
using System;
using System.Windows;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	public abstract class RackItemType : ViewModelBase
	{
		public abstract string Name { get; }
		public abstract double Diameter { get; }
		public abstract MachineObjectReference MachineObjectReference { get; }
	}

	public class VialType : RackItemType
	{
		private readonly Telbezo.Palplus.PalPlusObjects.MachineObjects.VialType vialTypeObject;
		private readonly double diameter;

		public VialType(Telbezo.Palplus.PalPlusObjects.MachineObjects.VialType vialTypeObject)
		{
			if (vialTypeObject == null)
			{
				throw new ArgumentNullException("vialTypeObject");
			}

			this.vialTypeObject = vialTypeObject;
			// Stored as a double at construction; Diameter returns this stored value rather than
			// rereading the object.
			diameter = vialTypeObject.Diameter.Value;
		}

		public override string Name
		{
			get
			{
				return vialTypeObject.Name;
			}
		}

		public override double Diameter
		{
			get
			{
				return diameter;
			}
		}

		public override MachineObjectReference MachineObjectReference
		{
			get
			{
				return vialTypeObject.GetReference();
			}
		}

		public override string ToString()
		{
			return '[' + "VialType: " + Name + ']';
		}
	}

	public class LinerType : RackItemType
	{
		private readonly Telbezo.Palplus.PalPlusObjects.MachineObjects.LinerType linerTypeObject;
		private readonly double diameter;

		public LinerType(Telbezo.Palplus.PalPlusObjects.MachineObjects.LinerType linerTypeObject)
		{
			if (linerTypeObject == null)
			{
				throw new ArgumentNullException("linerTypeObject");
			}

			this.linerTypeObject = linerTypeObject;
			// As for vial types, the liner diameter is fixed when the wrapper is built.
			diameter = linerTypeObject.Diameter.Value;
		}

		public override string Name
		{
			get
			{
				return linerTypeObject.Name;
			}
		}

		public override double Diameter
		{
			get
			{
				return diameter;
			}
		}

		public override MachineObjectReference MachineObjectReference
		{
			get
			{
				return linerTypeObject.GetReference();
			}
		}

		public override string ToString()
		{
			return '[' + "LinerType: " + Name + ']';
		}
	}
}
