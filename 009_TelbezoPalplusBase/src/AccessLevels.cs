using System;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Defines current and desired access-levels during metadata retrieval.
	/// </summary>
	[Flags]
	public enum AccessLevels
	{

		/// <summary>
		/// No target level.
		/// </summary>
		None = 0,

		// Names other parts use; each stands where Enum.ToString keeps giving the original name.
		User = LaboratoryAssistant,
		UserNormal = LaboratoryAssistant,
		/// <summary>
		/// Lab-Assistant access-level.
		/// </summary>
		LaboratoryAssistant = 1,

		SuperVisor = LaboratorySupervisor,
		OperationEngineering = LaboratorySupervisor,
		/// <summary>
		/// Lab-Supervisor access-level.
		/// </summary>
		LaboratorySupervisor = 2,

		Admin = ServiceTechnician,
		AdvancedEngineering = ServiceTechnician,
		/// <summary>
		/// Service-Technician access-level.
		/// </summary>
		ServiceTechnician = 4,

		/// <summary>
		/// All access levels at the same time, i.e. Lab-Supervisor-Level and Lab-Assistant-Level and Service-Technician-Level .
		/// </summary>
		All = ServiceTechnician | LaboratorySupervisor | LaboratoryAssistant,

		/// <summary>
		/// Lab Supervisor Level and above, i.e. Lab-Supervisor-Level and Service-Technician-Level.
		/// </summary>
		LaboratorySupervisorAndAbove = ServiceTechnician | LaboratorySupervisor
	}
}
