/*
 * Edits the tray layout of a machine: which tray, of which type and with which vial type, sits in
 * each tray slot. `RequestMachineDataObjects` names the containers, trays, slots, slot types and
 * rack and well-plate descriptions to fetch. `ResultReturnMachineData` marks the edited machine
 * data as part of the result. Readers go through `DataService` and turn raw machine objects into
 * model objects with `ToModelObject`. `GetSlotConfiguration` reports what one slot holds.
 * `SetSlotConfiguration` deletes, creates and updates the single tray under a slot so that it
 * matches a requested tray type. The obsolete `Load`/`Save` pair moves the whole configuration
 * between an `XmlDocument` and the inherited `offlineService`.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using TrayContainer = Telbezo.Palplus.PalPlusObjects.MachineObjects.TrayContainer;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;


namespace Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations
{
	[DataContract]
	public sealed class TrayConfiguration : OfflineControlConfiguration
	{
		public TrayConfiguration()
		{
		}

		[Obsolete("Use dataPacket.Create<TrayConfiguration>() instead")]
		public TrayConfiguration(UserControlDataPacket offlineDataPacket)
		{
			throw new NotImplementedException("This constructor is obsolete.");
		}

		/// <summary>
		/// Nothing to check, because no parameters are required.
		/// </summary>
		public override void ValidateParameters()
		{
		}

		public override IEnumerable<MachineObjectReference> RequestMachineDataObjects
		{
			get
			{
				yield return MachineObjectReference.FromCapability("TrayContainer");
				yield return MachineObjectReference.FromCapability("ITray");
				yield return MachineObjectReference.FromCapability("ITraySlot");
				yield return MachineObjectReference.FromCapability("ITraySlotType");
				yield return MachineObjectReference.FromDescription("TraySlotCustomDescription");
				yield return MachineObjectReference.FromDescription("TraySlotRectangleDescription");
				yield return MachineObjectReference.FromDescription("TraySlotCustomDefDescription");
				yield return MachineObjectReference.FromDescription("TraySlotTypeCustomDescription");
				yield return MachineObjectReference.FromDescription("RackTypeCustomDescription");
				yield return MachineObjectReference.FromDescription("WellPlateTypeCustomDescription");
				yield return MachineObjectReference.FromDescription("RackCavityDescription");
				yield return MachineObjectReference.FromDescription("WellPlateCavityDescription");
				yield return MachineObjectReference.FromCapability("IRackItemType");
			}
		}

		/// <summary>
		/// Always true, so the edited machine data is part of this configuration's result.
		/// </summary>
		public override bool ResultReturnMachineData { get { return true; } } 

		public override IEnumerable<string> RequiredParameterNames
		{
			get
			{
				yield break;
			}
		}

		[Obsolete("Use IPalPlusConfigurationService.UserControls.GetTrayConfiguration() instead")]
		public void Load(XmlDocument moduleConfiguration)
		{
			var provider = new XmlDocumentPalPlusDataProvider();
			provider.SetConfiguration(moduleConfiguration);
			// The configuration is read before `OnLoadModel` fires, so the load handlers see the
			// new data.
			offlineService.ReadConfiguration(provider);
			OnLoadModel(EventArgs.Empty);
		}

		[Obsolete("Use SaveResult())")]
		public XmlDocument Save()
		{
			// The save event is raised before the write. Anything its handlers store in the
			// offline service is therefore included in the returned document.
			OnSaveModel(EventArgs.Empty);
			var provider = new XmlDocumentPalPlusDataProvider();
			offlineService.WriteConfiguration(provider);
			return provider.GetConfiguration();
		}

		internal IEnumerable<TrayContainer> GetTrayContainers()
		{
			// The containers are fetched immediately, but the conversion below is deferred and
			// repeats on each enumeration.
			var trayHolderReference = DataService.GetMachineObjects(MachineObjectReference.FromCapability("TrayContainer"), ParameterFragment.All, true);

			var holders = from trayHolder in trayHolderReference
						   select trayHolder.ToModelObject<TrayContainer>();
			return holders;
		}

		internal IEnumerable<IMachineObjectData> GetRackTypes()
		{
			return DataService.GetMachineObjects(MachineObjectReference.FromCapability("IRackType"), ParameterFragment.All, false);
		}

		internal IEnumerable<RackCavity> GetRackCavityDescription(IEnumerable<MachineObjectReference> rackCavityReferences)
		{
			// Lazy query: each enumeration issues one `GetMachineObject` call for each reference.
			return from rackCavityReference in rackCavityReferences
				   select DataService.GetMachineObject(rackCavityReference, ParameterFragment.All).ToModelObject<RackCavity>();
		}

		internal IEnumerable<IMachineObjectData> GetWellplateTypes()
		{
			return DataService.GetMachineObjects(MachineObjectReference.FromCapability("IWellPlateType"), ParameterFragment.All, false);
		}

		internal IEnumerable<WellPlateCavity> GetWellplateCavityDescription(IEnumerable<MachineObjectReference> wellplateCavityReferences)
		{
			return from wellplateCavityReference in wellplateCavityReferences
				   select DataService.GetMachineObject(wellplateCavityReference, ParameterFragment.All).ToModelObject<WellPlateCavity>();
		}

		internal IEnumerable<IRackItemType> GetRackItemTypes()
		{
			// Every object with the `IRackItemType` capability is converted to that model
			// interface.
			var allReceptables = DataService.GetMachineObjects(MachineObjectReference.FromCapability("IRackItemType"), ParameterFragment.All, false);
			return from vialType in allReceptables select vialType.ToModelObject<IRackItemType>();
		}

		/// <summary>
		/// All three outputs start as null and only the slot's first child is examined. A rack
		/// fills `tray`, `trayType` and `vialType`. A well plate fills `tray` and `trayType` and
		/// leaves `vialType` null. An empty slot, or a child of any other description, leaves all
		/// three null.
		/// </summary>
		internal void GetSlotConfiguration(MachineObjectReference slotReference, out MachineObjectReference trayType, out MachineObjectReference vialType, out IMachineObjectData tray)
		{
			// `ParameterFragment.None` is enough here, because only the slot's children are read.
			var slot = DataService.GetMachineObject(slotReference, ParameterFragment.None);
			trayType = null;
			vialType = null;
			tray = null;

			var trayReference = slot.Children.FirstOrDefault();

			if (trayReference != null)
			{
				if (trayReference.DescriptionName == "RackDescription")
				{
					var rack = DataService.GetMachineObject(trayReference, ParameterFragment.All).ToModelObject<Rack>();
					if (rack != null)
					{
						tray = rack;
						trayType = rack.RackType.Value;
						vialType = rack.RackItemType.Value;
						return;
					}
				}
				else if (trayReference.DescriptionName == "WellPlateDescription")
				{
					var wellPlate = DataService.GetMachineObject(trayReference, ParameterFragment.All).ToModelObject<WellPlate>();
					if (wellPlate != null)
					{
						tray = wellPlate;
						trayType = wellPlate.WellPlateType.Value;
					}
				}
			}
		}

		/// <summary>
		/// Maps both tray-type descriptions and tray-instance descriptions to one kind. For
		/// example, `RackTypeCustomDescription` and `RackDescription` both give `Rack`. A null
		/// reference or an unknown description gives `None`.
		/// </summary>
		private TrayKind GetTrayKind(MachineObjectReference trayOrType)
		{
			if (trayOrType == null)
			{
				return TrayKind.None;
			}
			else if (trayOrType.DescriptionName == "RackTypeRectangleDescription" || trayOrType.DescriptionName == "RackTypeCustomDescription" || trayOrType.DescriptionName == "RackDescription")
			{
				return TrayKind.Rack;
			}
			else if (trayOrType.DescriptionName == "WellPlateTypeRectangleDescription" || trayOrType.DescriptionName == "WellPlateTypeCustomDescription" || trayOrType.DescriptionName == "WellPlateDescription")
			{
				return TrayKind.Wellplate;
			}
			return TrayKind.None;
		}

		/// <summary>
		/// Makes the slot hold a tray of `trayType`, or no tray when `trayType` is null. A tray of
		/// the same kind is kept and retyped; a tray of another kind is deleted and replaced. A
		/// null `slotReference` throws, and an unknown slot is only traced.
		/// </summary>
		internal void SetSlotConfiguration(MachineObjectReference slotReference, MachineObjectReference trayType, MachineObjectReference vialType)
		{
			if (slotReference == null)
				throw new ArgumentNullException("slotReference");

			//find the slot
			var slotData = DataService.GetMachineObject(slotReference);
			if (slotData == null)
			{
				Trace.TraceError("The specified slot was not found, objectId {0}", slotReference);
				return;
			}

			//Required to remove old tray
			var trayReference = slotData.Children.FirstOrDefault();
			// Example: the slot holds a `WellPlateDescription` tray and `trayType` is
			// `RackTypeCustomDescription`. That is `Wellplate` against `Rack`, so the old tray is
			// deleted. A null `trayType` deletes any tray and nothing further happens.
			if (trayType == null || GetTrayKind(trayReference) != GetTrayKind(trayType))
			{
				if (trayReference != null)
				{
					//The tray has changed from Rack to Wellplate or to a blank
					DataService.DeleteMachineObject(trayReference);
				}
			}


			if (trayType != null)
			{

				// The slot is read again because the delete above may have removed its child.
				slotData = DataService.GetMachineObject(slotReference);
				trayReference = slotData.Children.FirstOrDefault();
				// New trays get a fresh `Guid` and are created under the slot. A `trayType` whose
				// description matches neither branch creates no tray, so nothing is saved.
				if (trayReference == null)
				{
					//Required to create a new tray
					if (trayType.DescriptionName == "RackTypeRectangleDescription" || trayType.DescriptionName == "RackTypeCustomDescription")
					{
						trayReference = MachineObjectReference.FromObject("RackDescription", "Rack", Guid.NewGuid());
						DataService.CreateMachineObject(trayReference, slotReference);
					}
					else if (trayType.DescriptionName == "WellPlateTypeRectangleDescription" || trayType.DescriptionName == "WellPlateTypeCustomDescription")
					{
						trayReference = MachineObjectReference.FromObject("WellPlateDescription", "Wellplate", Guid.NewGuid());
						DataService.CreateMachineObject(trayReference, slotReference);
					}
				}

				if (trayReference != null)
				{
					if (trayReference.DescriptionName == "RackDescription" || trayReference.DescriptionName == "RackTypeCustomDescription")
					{
						//A Rack Tray was created
						var rack = DataService.GetMachineObject(trayReference).ToModelObject<Rack>();
						if (rack != null)
						{
							//Update tray params
							rack = rack.CreateUpdateObject();
							rack.RackType.Value = trayType;
							rack.RackItemType.Value = vialType;

							//Save
							DataService.SaveMachineObject(rack);
						}
					}
					else if (trayReference.DescriptionName == "WellPlateDescription")
					{
						//A WellPlate Tray was created
						var wellPlate = DataService.GetMachineObject(trayReference).ToModelObject<WellPlate>();
						if (wellPlate != null)
						{
							//Update tray params 
							wellPlate = wellPlate.CreateUpdateObject();
							// Well plates have no vial type, so `vialType` is ignored on this
							// path.
							wellPlate.WellPlateType.Value = trayType;

							//save
							DataService.SaveMachineObject(wellPlate);
						}

					}
				}
			}
		}
	}
}
