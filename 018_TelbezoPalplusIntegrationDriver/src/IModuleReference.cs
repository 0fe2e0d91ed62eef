/*
 * Identifies a module by name, type name, address and object id.
 */
using System;

namespace Telbezo.Palplus.Integration.Driver
{
	public interface IModuleReference
	{
		string Name { get; }
		string ModuleTypeName { get; }
		Uri Address { get; }
		Guid ObjectId { get; }
	}
}
