/*
 * Maps a description name to the wrapper class that MachineObjectFactory.Create instantiates for
 * it. GetProxyType is one switch over exact string labels. Each label returns one type, and any
 * other value, including null, falls through to the final return null. A label must equal the Name
 * in the returned class's ModelObjectAttribute, because CreateInternal compares the two and throws
 * PalInvalidResourceException on a mismatch. Nothing is cached or stored, so calls need no
 * particular order.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using System;

	/// <summary>
	/// Static with no fields, so it needs no instance or setup, and internal, so only this assembly
	/// looks names up through it.
	/// </summary>
	internal static class MachineObjectProxy
	{
		/// <summary>
		/// Comparison is ordinal and case-sensitive. 'attachableDescription', or
		/// 'AttachableDescription ' with a trailing space, returns null, and Create then returns
		/// null to its caller instead of throwing.
		/// </summary>
		internal static Type GetProxyType(string typeName)
		{
			// A null typeName matches no case and reaches the final return null; a switch on a
			// null string does not throw.
			switch (typeName)
			{
				// The four adapter labels equal the TypeName constants of the returned classes,
				// and those classes also pass these constants to their ModelObject attributes, so
				// the factory's name check passes. For example, 'AdapterLiquidD8_85Description'
				// returns AdapterLiquidD8_85, and CreateInternal then invokes its internal
				// constructor with the record.
				case "AdapterLiquidD7_57Description":
				{
					return typeof(AdapterLiquidD7_57);
				}
				case "AdapterLiquidD7_85Description":
				{
					return typeof(AdapterLiquidD7_85);
				}
				case "AdapterLiquidD8_57Description":
				{
					return typeof(AdapterLiquidD8_57);
				}
				case "AdapterLiquidD8_85Description":
				{
					return typeof(AdapterLiquidD8_85);
				}
				// Attachable.TypeName is 'AttachableDescription', which matches this label. The
				// class name itself is never compared, only the attribute name.
				case "AttachableDescription":
				{
					return typeof(Attachable);
				}
				// Adding a wrapper class takes two matching pieces: its ModelObject attribute name
				// and a case here that returns it. Without the case, the factory returns null for
				// such records. With a case but a different attribute name, CreateInternal throws.
				case "VortexMixerDescription":
				{
					return typeof(VortexMixer);
				}
				case "AgitatorDescription":
				{
					return typeof(Agitator);
				}
				// Labels that share a prefix, such as RobotArm, RobotArmRsi and RobotArmLsi, are
				// separate exact matches. A longer or unknown name never falls back to a shorter
				// one.
				case "RobotArmDescription":
				{
					return typeof(RobotArm);
				}
				case "RobotArmRsiDescription":
				{
					return typeof(RobotArmRsi);
				}
				case "RobotArmLsiDescription":
				{
					return typeof(RobotArmLsi);
				}
				case "ToolControlDescription":
				{
					return typeof(ToolControl);
				}
				case "ToolControlRsiDescription":
				{
					return typeof(ToolControlRsi);
				}
				case "AdapterControlDescription":
				{
					return typeof(AdapterControl);
				}
				case "DriveXDescription":
				{
					return typeof(DriveX);
				}
				case "DriveYDescription":
				{
					return typeof(DriveY);
				}
				case "DriveZDescription":
				{
					return typeof(DriveZ);
				}
				case "DriveZLsiRsiDescription":
				{
					return typeof(DriveZLsiRsi);
				}
				case "DriveWDescription":
				{
					return typeof(DriveW);
				}
				case "DriveWLsiRsiDescription":
				{
					return typeof(DriveWLsiRsi);
				}
				case "DriveVDescription":
				{
					return typeof(DriveV);
				}
				case "StepperAxisDescription":
				{
					return typeof(StepperAxis);
				}
				case "BarcodeReaderDescription":
				{
					return typeof(BarcodeReader);
				}
				case "BarcodeScannerDescription":
				{
					return typeof(BarcodeScanner);
				}
				// The using System directive also brings System.GC into scope. C# name lookup
				// prefers a type named GC declared in this namespace, so this case depends on that
				// type staying in Telbezo.Palplus.PalPlusObjects.MachineObjects.
				case "GCDescription":
				{
					return typeof(GC);
				}
				// 'LCDescription' and labels starting with 'Lc', such as 'LcInjectorDescription',
				// differ only by letter case. Ordinal matching keeps them apart, so
				// 'LcDescription' would return null.
				case "LCDescription":
				{
					return typeof(LC);
				}
				case "ObstacleDescription":
				{
					return typeof(Obstacle);
				}
				case "PositionDescription":
				{
					return typeof(Position);
				}
				case "CollisionAvoidanceSystemDescription":
				{
					return typeof(CollisionAvoidanceSystem);
				}
				// Labels with and without 'Type', such as 'RackTypeRectangleDescription' and
				// 'RackDescription' further down, map to different classes; nothing in this lookup
				// links them.
				case "WellPlateTypeRectangleDescription":
				{
					return typeof(WellPlateTypeRectangle);
				}
				case "WellPlateTypeCustomDescription":
				{
					return typeof(WellPlateTypeCustom);
				}
				case "WellPlateCavityDescription":
				{
					return typeof(WellPlateCavity);
				}
				case "RackTypeRectangleDescription":
				{
					return typeof(RackTypeRectangle);
				}
				case "RackTypeCustomDescription":
				{
					return typeof(RackTypeCustom);
				}
				case "RackCavityDescription":
				{
					return typeof(RackCavity);
				}
				case "VialTypeDescription":
				{
					return typeof(VialType);
				}
				case "WashVialTypeDescription":
				{
					return typeof(WashVialType);
				}
				case "WasteVialTypeDescription":
				{
					return typeof(WasteVialType);
				}
				case "VialDescription":
				{
					return typeof(Vial);
				}
				case "WashVialDescription":
				{
					return typeof(WashVial);
				}
				case "WasteVialDescription":
				{
					return typeof(WasteVial);
				}
				case "ReservoirDescription":
				{
					return typeof(Reservoir);
				}
				// Each injector label yields its own class. Create<TMachineObject> casts with as,
				// so asking for InjectorLcStandAlone when the record says 'LcInjectorDescription'
				// gives null unless the returned class derives from the requested one.
				case "InjectorDescription":
				{
					return typeof(Injector);
				}
				case "ArrowInjectorDescription":
				{
					return typeof(ArrowInjector);
				}
				case "OcInjectorDescription":
				{
					return typeof(OcInjector);
				}
				case "LcInjectorTypeDescription":
				{
					return typeof(LcInjectorType);
				}
				case "LcInjectorDescription":
				{
					return typeof(LcInjector);
				}
				case "InjectorLcStandAloneDescription":
				{
					return typeof(InjectorLcStandAlone);
				}
				// 'IOInterfaceDescription' and 'ADCVoltageInputEventDescription' keep their
				// upper-case runs, and the attribute names on those classes must use the same
				// spelling.
				case "IOInterfaceDescription":
				{
					return typeof(IOInterface);
				}
				case "IOExtensionModuleDescription":
				{
					return typeof(IOExtensionModule);
				}
				// Event and signal labels are one-to-one like the rest. An unlisted event name
				// returns null, not a shared base type.
				case "TriggeredInputEventDescription":
				{
					return typeof(TriggeredInputEvent);
				}
				case "TriggeredResetEventDescription":
				{
					return typeof(TriggeredResetEvent);
				}
				case "ImmediateInputEventDescription":
				{
					return typeof(ImmediateInputEvent);
				}
				case "SimulatedInputEventDescription":
				{
					return typeof(SimulatedInputEvent);
				}
				case "SoftwareInputEventDescription":
				{
					return typeof(SoftwareInputEvent);
				}
				case "SoftwareOutputEventDescription":
				{
					return typeof(SoftwareOutputEvent);
				}
				case "DigitalOutputEventDescription":
				{
					return typeof(DigitalOutputEvent);
				}
				case "VoltageOutputEventDescription":
				{
					return typeof(VoltageOutputEvent);
				}
				case "ADCVoltageInputEventDescription":
				{
					return typeof(ADCVoltageInputEvent);
				}
				case "TemperatureInputEventDescription":
				{
					return typeof(TemperatureInputEvent);
				}
				case "PWMOutputEventDescription":
				{
					return typeof(PWMOutputEvent);
				}
				case "TemperatureControlEventDescription":
				{
					return typeof(TemperatureControlEvent);
				}
				case "InputSignalDescription":
				{
					return typeof(InputSignal);
				}
				case "OutputSignalDescription":
				{
					return typeof(OutputSignal);
				}
				case "AnalogInputSignalDescription":
				{
					return typeof(AnalogInputSignal);
				}
				case "TrayHolderRectangleDescription":
				{
					return typeof(TrayHolderRectangle);
				}
				case "TrayPlateRectangleDescription":
				{
					return typeof(TrayPlateRectangle);
				}
				case "TrayCoolerRectangleDescription":
				{
					return typeof(TrayCoolerRectangle);
				}
				case "TrayContainerCustomDescription":
				{
					return typeof(TrayContainerCustom);
				}
				case "TrayContainerTypeCustomDescription":
				{
					return typeof(TrayContainerTypeCustom);
				}
				case "TraySlotCustomDefDescription":
				{
					return typeof(TraySlotCustomDef);
				}
				case "TraySlotTypeCustomDescription":
				{
					return typeof(TraySlotTypeCustom);
				}
				case "TraySlotRectangleDescription":
				{
					return typeof(TraySlotRectangle);
				}
				case "TraySlotCustomDescription":
				{
					return typeof(TraySlotCustom);
				}
				case "RackDescription":
				{
					return typeof(Rack);
				}
				case "WellPlateDescription":
				{
					return typeof(WellPlate);
				}
				case "ItemPositionDescription":
				{
					return typeof(ItemPosition);
				}
				// Digits inside labels such as 'Stack6DWDescription' and
				// 'PeltierStack12MT2TDescription' are plain text; nothing is parsed from them.
				case "Stack6DWDescription":
				{
					return typeof(Stack6DW);
				}
				case "Stack12MTDescription":
				{
					return typeof(Stack12MT);
				}
				case "PeltierStack2DWDescription":
				{
					return typeof(PeltierStack2DW);
				}
				case "PeltierStack2DW2TDescription":
				{
					return typeof(PeltierStack2DW2T);
				}
				case "PeltierStack6DW2TDescription":
				{
					return typeof(PeltierStack6DW2T);
				}
				case "PeltierStack12MT2TDescription":
				{
					return typeof(PeltierStack12MT2T);
				}
				case "StackDrawerDescription":
				{
					return typeof(StackDrawer);
				}
				case "ParkStationDescription":
				{
					return typeof(ParkStation);
				}
				case "ParkSlotDescription":
				{
					return typeof(ParkSlot);
				}
				case "StandardWashStationDescription":
				{
					return typeof(StandardWashStation);
				}
				case "LargeVolumeSolventStationDescription":
				{
					return typeof(LargeVolumeSolventStation);
				}
				case "LargeVolumeWashStationDescription":
				{
					return typeof(LargeVolumeWashStation);
				}
				case "FastWashStationDescription":
				{
					return typeof(FastWashStation);
				}
				case "LcMsWashStationDescription":
				{
					return typeof(LcMsWashStation);
				}
				case "WashLinerDescription":
				{
					return typeof(WashLiner);
				}
				case "PassiveWashLinerDescription":
				{
					return typeof(PassiveWashLiner);
				}
				case "WasteContainerDescription":
				{
					return typeof(WasteContainer);
				}
				case "FiberConditioningStationDescription":
				{
					return typeof(FiberConditioningStation);
				}
				case "SPMEArrowCondDescription":
				{
					return typeof(SPMEArrowCond);
				}
				case "DilutorValveDriveDescription":
				{
					return typeof(DilutorValveDrive);
				}
				case "DilutorPlungerDriveDescription":
				{
					return typeof(DilutorPlungerDrive);
				}
				case "DilutorBubbleDetectorDescription":
				{
					return typeof(DilutorBubbleDetector);
				}
				case "DilutorDescription":
				{
					return typeof(Dilutor);
				}
				case "PumpModuleDescription":
				{
					return typeof(PumpModule);
				}
				// 'ToolLiquidD7_57Description' and 'AdapterLiquidD7_57Description' differ only in
				// their first word, yet they return different classes. A record must therefore
				// carry the exact label of the wrapper the caller expects.
				case "ToolLiquidD7_57Description":
				{
					return typeof(ToolLiquidD7_57);
				}
				case "ToolLiquidD7_85Description":
				{
					return typeof(ToolLiquidD7_85);
				}
				case "ToolLiquidD8_57Description":
				{
					return typeof(ToolLiquidD8_57);
				}
				case "ToolLiquidD8_85Description":
				{
					return typeof(ToolLiquidD8_85);
				}
				case "ToolLiquidD18_57Description":
				{
					return typeof(ToolLiquidD18_57);
				}
				case "ToolGas1000Description":
				{
					return typeof(ToolGas1000);
				}
				case "ToolGas2500Description":
				{
					return typeof(ToolGas2500);
				}
				case "ToolGas5000Description":
				{
					return typeof(ToolGas5000);
				}
				case "ToolSPMEDescription":
				{
					return typeof(ToolSPME);
				}
				case "ToolSPME2Description":
				{
					return typeof(ToolSPME2);
				}
				case "ToolSPMEArrowDescription":
				{
					return typeof(ToolSPMEArrow);
				}
				case "SyringeHeaterDescription":
				{
					return typeof(SyringeHeater);
				}
				case "ToolLcDescription":
				{
					return typeof(ToolLc);
				}
				case "ToolLcPDescription":
				{
					return typeof(ToolLcP);
				}
				case "ToolDilutor_53Description":
				{
					return typeof(ToolDilutor_53);
				}
				case "ToolGenericDescription":
				{
					return typeof(ToolGeneric);
				}
				case "TrapHeaterDescription":
				{
					return typeof(TrapHeater);
				}
				case "ToolItex1300Description":
				{
					return typeof(ToolItex1300);
				}
				case "SyringeTypeLiquidD7_57Description":
				{
					return typeof(SyringeTypeLiquidD7_57);
				}
				case "SyringeTypeLiquidD7_85Description":
				{
					return typeof(SyringeTypeLiquidD7_85);
				}
				case "SyringeTypeLiquidD8_57Description":
				{
					return typeof(SyringeTypeLiquidD8_57);
				}
				case "SyringeTypeLiquidD8_85Description":
				{
					return typeof(SyringeTypeLiquidD8_85);
				}
				case "SyringeTypeLiquidD18_57Description":
				{
					return typeof(SyringeTypeLiquidD18_57);
				}
				case "SyringeTypeGas1000Description":
				{
					return typeof(SyringeTypeGas1000);
				}
				case "SyringeTypeGas2500Description":
				{
					return typeof(SyringeTypeGas2500);
				}
				case "SyringeTypeGas5000Description":
				{
					return typeof(SyringeTypeGas5000);
				}
				case "SyringeTypeSPMEDescription":
				{
					return typeof(SyringeTypeSPME);
				}
				case "SyringeTypeSPME2Description":
				{
					return typeof(SyringeTypeSPME2);
				}
				case "SyringeTypeSPMEArrowDescription":
				{
					return typeof(SyringeTypeSPMEArrow);
				}
				case "SyringeTypeLiquidLcMs_53Description":
				{
					return typeof(SyringeTypeLiquidLcMs_53);
				}
				case "SyringeTypeDilutorDescription":
				{
					return typeof(SyringeTypeDilutor);
				}
				case "SyringeTypeItex1300Description":
				{
					return typeof(SyringeTypeItex1300);
				}
				case "GenericToolTypeDescription":
				{
					return typeof(GenericToolType);
				}
				case "NeedleType_53Description":
				{
					return typeof(NeedleType_53);
				}
				case "MheModuleDescription":
				{
					return typeof(MheModule);
				}
				case "MheAdapterDescription":
				{
					return typeof(MheAdapter);
				}
				case "ValveDriveDescription":
				{
					return typeof(ValveDrive);
				}
				case "LcInjectorValveDescription":
				{
					return typeof(LcInjectorValve);
				}
				case "SelectorValveDescription":
				{
					return typeof(SelectorValve);
				}
				case "TwoPositionNPortValveDescription":
				{
					return typeof(TwoPositionNPortValve);
				}
				case "DilutorValveDescription":
				{
					return typeof(DilutorValve);
				}
				case "LcInjectorValveTypeDescription":
				{
					return typeof(LcInjectorValveType);
				}
				case "SelectorValveTypeDescription":
				{
					return typeof(SelectorValveType);
				}
				case "TwoPositionNPortValveTypeDescription":
				{
					return typeof(TwoPositionNPortValveType);
				}
				case "DilutorValveTypeDescription":
				{
					return typeof(DilutorValveType);
				}
				// Mixed-case text such as 'Magn10or20mL' must be reproduced character for
				// character in the class's attribute for CreateInternal to accept the record.
				case "NeedleGuideTypeNotSpecifiedDescription":
				{
					return typeof(NeedleGuideTypeNotSpecified);
				}
				case "NeedleGuideTypeMagn10or20mLDescription":
				{
					return typeof(NeedleGuideTypeMagn10or20mL);
				}
				case "NeedleGuideTypeMagn2mLDescription":
				{
					return typeof(NeedleGuideTypeMagn2mL);
				}
				case "NeedleGuideTypeFoilCutterDescription":
				{
					return typeof(NeedleGuideTypeFoilCutter);
				}
				case "NeedleGuideTypeNonMagn2mLDescription":
				{
					return typeof(NeedleGuideTypeNonMagn2mL);
				}
				case "NeedleGuideTypeGenericDescription":
				{
					return typeof(NeedleGuideTypeGeneric);
				}
				case "HeatModuleDescription":
				{
					return typeof(HeatModule);
				}
				case "HeatexStirrerDriveDescription":
				{
					return typeof(HeatexStirrerDrive);
				}
				case "HeatexStirrerHeaterDescription":
				{
					return typeof(HeatexStirrerHeater);
				}
				case "HeatexStirrerDescription":
				{
					return typeof(HeatexStirrer);
				}
				// The cases are not sorted, and their order has no effect, since string switch
				// labels are constants matched as a whole. Repeating a label in two cases is a
				// compile error, so each name maps to exactly one class.
				case "NeedleGuideTypeCOCDescription":
				{
					return typeof(NeedleGuideTypeCOC);
				}
				case "SyringeTypeLiquidD8_COCDescription":
				{
					return typeof(SyringeTypeLiquidD8_COC);
				}
				case "ToolLiquidD8_COCDescription":
				{
					return typeof(ToolLiquidD8_COC);
				}
				case "CocInjectorDescription":
				{
					return typeof(CocInjector);
				}
				case "CartridgeTypeDescription":
				{
					return typeof(CartridgeType);
				}
				case "CartridgeDescription":
				{
					return typeof(Cartridge);
				}
				case "LinerTypeDescription":
				{
					return typeof(LinerType);
				}
				case "LinerDescription":
				{
					return typeof(Liner);
				}
				case "ToolLiquidGLSGrpD7_85Description":
				{
					return typeof(ToolLiquidGLSGrpD7_85);
				}
				case "NeedleGuideTypeGLSGripperDescription":
				{
					return typeof(NeedleGuideTypeGLSGripper);
				}
				case "GLSLinexInjectorDescription":
				{
					return typeof(GLSLinexInjector);
				}
				case "GLSLinexCDCSDescription":
				{
					return typeof(GLSLinexCDCS);
				}
				// This adapter label is listed far from the other adapter labels near the top.
				// Placement does not change the lookup, but a search of the top group alone misses
				// it.
				case "AdapterLiquidD8_65Description":
				{
					return typeof(AdapterLiquidD8_65);
				}
				case "ToolLiquidD7_65Description":
				{
					return typeof(ToolLiquidD7_65);
				}
				case "ToolLiquidD8_65Description":
				{
					return typeof(ToolLiquidD8_65);
				}
				case "ToolLiquidGSTGrpD8_65Description":
				{
					return typeof(ToolLiquidGSTGrpD8_65);
				}
				case "ToolGasGSTGrpDescription":
				{
					return typeof(ToolGasGSTGrp);
				}
				case "SyringeTypeLiquidD7_65Description":
				{
					return typeof(SyringeTypeLiquidD7_65);
				}
				case "SyringeTypeLiquidD8_65Description":
				{
					return typeof(SyringeTypeLiquidD8_65);
				}
				case "NeedleGuideTypeGSTGripper6mmDescription":
				{
					return typeof(NeedleGuideTypeGSTGripper6mm);
				}
				case "NeedleGuideTypeGSTGripper9mmDescription":
				{
					return typeof(NeedleGuideTypeGSTGripper9mm);
				}
				case "GSTSpeStation2Description":
				{
					return typeof(GSTSpeStation2);
				}
				case "GSTTduInjectorDescription":
				{
					return typeof(GSTTduInjector);
				}
				case "GSTAlexInjectorDescription":
				{
					return typeof(GSTAlexInjector);
				}
				case "GSTStirredAgitatorDescription":
				{
					return typeof(GSTStirredAgitator);
				}
				case "ChangeStationDescription":
				{
					return typeof(ChangeStation);
				}
				// This is the last listed label; new entries can go after it or anywhere else in
				// the switch.
				case "ChangeSlotDescription":
				{
					return typeof(ChangeSlot);
				}
			}

			// Reached for every name without a case. MachineObjectFactory.Create returns this null
			// unchanged and calls CreateInternal only for a non-null type, so an unsupported name
			// never causes an exception at this stage.
			return null;
		}
	}
}
