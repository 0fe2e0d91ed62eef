// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'LCDescription'.
	/// </summary>
	public partial class LC
	{
		/// <summary>
		/// Must equal the name in LC's ModelObject attribute.
		/// </summary>
		public const string TypeName = "LCDescription";


		/// <summary>
		/// Gets the parameter 'Ready'.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Ready
		{
			get
			{
				// LC holds Ready plus four numbered Injected references, where GC has a single
				// Injected reference.
				return new ParameterAccessor<MachineObjectReference>(this, "Ready");
			}
		}


		/// <summary>
		/// Gets the parameter 'Injected1'.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Injected1
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "Injected1");
			}
		}


		/// <summary>
		/// Gets the parameter 'Injected2'.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Injected2
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "Injected2");
			}
		}


		/// <summary>
		/// Gets the parameter 'Injected3'.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Injected3
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "Injected3");
			}
		}


		/// <summary>
		/// Gets the parameter 'Injected4'.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> Injected4
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "Injected4");
			}
		}


		/// <summary>
		/// Gets the parameter 'FakeInjectionSignal'.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> FakeInjectionSignal
		{
			get
			{
				// Unlike GC, LC also keeps a FakeInjectionSignal reference alongside its delay.
				return new ParameterAccessor<MachineObjectReference>(this, "FakeInjectionSignal");
			}
		}


		/// <summary>
		/// Gets the parameter 'FakeInjectionDelay'.
		/// </summary>
		public ParameterAccessor<double> FakeInjectionDelay
		{
			get
			{
				return new ParameterAccessor<double>(this, "FakeInjectionDelay");
			}
		}
	}
}
