/*
 * Callback contract of IEventingService: a one-way, XmlSerializer-formatted notification that
 * carries an event identifier.
 */
using System;
using System.ServiceModel;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	public interface IEventingCallback
	{
		[OperationContract(
			IsOneWay = true,
			Action = "http://telbezo.ch/pal3/api/v1/OnEventAvailable")]
		[XmlSerializerFormat]
		void OnEventAvailable(long id);
	}
}
