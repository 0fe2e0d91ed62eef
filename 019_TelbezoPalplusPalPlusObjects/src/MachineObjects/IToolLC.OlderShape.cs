/*
 * Declares the IToolLC contract: three double accessors plus the inherited tool, fluid,
 * wash-source, parameter-container and XML-serialization interfaces. None of the classes in this
 * document implement it.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface IToolLC : IToolFluid, ITool, IWashSource, IMachineObjectData, IParameterContainer, System.Xml.Serialization.IXmlSerializable
	{
		ParameterAccessor<double> NeedleLength { get; }

		ParameterAccessor<double> Volume { get; }

		ParameterAccessor<double> Length { get; }

	}
}
