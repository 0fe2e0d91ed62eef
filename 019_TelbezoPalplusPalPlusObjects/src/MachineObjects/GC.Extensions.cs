// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'GCDescription'.
	/// </summary>
	public partial class GC
	{
		/// <summary>
		/// Must match the name in GC's ModelObject attribute.
		/// </summary>
		public const string TypeName = "GCDescription";


		/// <summary>
		/// Gets the parameter 'Ready'.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Ready
		{
			get
			{
				// Ready, Injected, CryoTrap and Prepare hold references to other machine objects,
				// not values.
				return new ParameterAccessor<MachineObjectReference>(this, "Ready");
			}
		}


		/// <summary>
		/// Gets the parameter 'Injected'.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Injected
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "Injected");
			}
		}


		/// <summary>
		/// Gets the parameter 'CryoTrap'.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> CryoTrap
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "CryoTrap");
			}
		}


		/// <summary>
		/// Gets the parameter 'Prepare'.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Prepare
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "Prepare");
			}
		}


		/// <summary>
		/// Gets the parameter 'FakeInjectionDelay'.
		/// </summary>
		public ParameterAccessor<double> FakeInjectionDelay
		{
			get
			{
				// FakeInjectionDelay is a plain double; its unit is not given in this class.
				return new ParameterAccessor<double>(this, "FakeInjectionDelay");
			}
		}
	}
}
