using System.Xml.Serialization;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// Provides readonly access to a resource description.
	/// </summary>
	public interface IResourceDescription : IXmlSerializable
	{
		/// <summary>
		/// Gets the resource id.
		/// </summary>
		/// <value>The resource id.</value>
		string ResourceId { get; }

		/// <summary>
		/// Gets the type of the resource.
		/// </summary>
		/// <value>The type of the resource.</value>
		Telbezo.Palplus.SampleLibrary.TimingInformation.ResourceType ResourceType { get; }

		/// <summary>
		/// Gets the count resource objects dedicated to the job's use.
		/// </summary>
		/// <value>The count.</value>
		int PositionCount { get; }
	}
}
