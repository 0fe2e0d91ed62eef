using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.Integration.Driver.DataExchange;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
	/// <summary>
	/// Base class to hold control configuration data.
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public abstract class ControlConfiguration
	{
		/// <summary>
		/// The machine services
		/// </summary>
		protected IServiceFactory machineServices;

		/// <summary>
		/// The factory may be null, as some subclasses pass it. DataService then throws when used.
		/// </summary>
		protected ControlConfiguration(IServiceFactory machineServices)
		{
			this.machineServices = machineServices;
		}

		/// <summary>
		/// Applies the parameters to setable properties of the configuration type.
		/// </summary>
		/// <param name="parameters">The parameters.</param>
		public void ApplyParameters(IEnumerable<KeyValuePair<string, object>> parameters)
		{
			// Null means "nothing to apply"; it is not an error.
			if (parameters == null) { return; }

			// Values are written to data members of the concrete type by name.
			PalPlusDataContractReflector.SetDataMemberValues(parameters, this);
		}
				
		/// <summary>
		/// Validates the required parameters are available for the operation.
		/// </summary>
		public abstract void ValidateParameters();

		#region New designer support

		/// <summary>
		/// Occurs before the configuration data is loaded..
		/// </summary>
		public event EventHandler LoadModel;

		/// <summary>
		/// Occurs after the configuration model has been updated from editor changes.
		/// </summary>
		public event EventHandler UpdateModel;

		/// <summary>
		/// Called after the user has changed the configuration data from the editor.
		/// </summary>
		public event EventHandler SaveModel;

		/// <summary>
		/// Saves the result into a data package.
		/// </summary>
		/// <param name="retainMachineData">if set to <c>true</c> any machine and model data currently available will be saved for future use.</param>
		/// <returns></returns>
		public abstract UserControlDataPacket SaveResult(bool retainMachineData);

		#endregion

		#region Configuration Factory

		/// <summary>
		/// Creates a (abstract) [ControlConfiguration].
		/// </summary>
		/// <param name="dataPacket">The data packet.</param>
		/// <returns></returns>
		[Obsolete("Use Create() function instead")]
		public static ControlConfiguration CreateConfiguration(Driver.Controls.UserControlDataPacket dataPacket)
		{
			return Create(dataPacket);
		}

		/// <summary>
		/// Creates a (abstract) [ControlConfiguration].
		/// </summary>
		/// <param name="dataPacket">The data packet.</param>
		/// <returns></returns>
		public static ControlConfiguration Create(Driver.Controls.UserControlDataPacket dataPacket)
		{
			// Nothing is built here; the configuration already inside the packet is returned.
			if (dataPacket == null) { throw new ArgumentNullException("dataPacket"); }

			var configuration = dataPacket.Configuration;
			if (configuration == null)
			{
				throw new InvalidDataException("DataPacked has no Configuration");
			}

			// Initialize raises LoadModel, so handlers see it before the caller gets the instance.
			configuration.Initialize();

			return configuration;
		}

		/// <summary>
		/// Creates a (generic) [<typeparamref name="T"/>].
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="dataPacket">The data packet.</param>
		/// <returns></returns>
		[Obsolete("Use Create() function instead")]
		public static T CreateConfiguration<T>(Driver.Controls.UserControlDataPacket dataPacket) where T : ControlConfiguration
		{
			return Create<T>(dataPacket);
		}

		/// <summary>
		/// Creates a (generic) [<typeparamref name="T"/>].
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="dataPacket">The data packet.</param>
		/// <returns></returns>
		public static T Create<T>(Driver.Controls.UserControlDataPacket dataPacket) where T : ControlConfiguration
		{
			try
			{
				// A cast failure is turned into an error naming the expected type. Errors from
				// Create itself pass through unchanged.
				return (T)ControlConfiguration.Create(dataPacket);

			}
			catch (InvalidCastException)
			{
				throw new InvalidCastException(string.Format("DataPackage has invalid [{0}] Configuration type", typeof(T).Name));
			}
		}
		#endregion

		/// <summary>
		/// Initializes the instance.
		/// </summary>
		protected internal virtual void Initialize()
		{
			// Subclasses prepare their data first and then call this last, so LoadModel sees
			// finished data.
			this.OnLoadModel(EventArgs.Empty);
		}

		#region New Configuration Event Handling

		protected void OnLoadModel(EventArgs args)
		{
			if (LoadModel != null) { LoadModel(this, args); }
		}

		protected void OnUpdateModel(EventArgs args)
		{
			if (UpdateModel != null) { UpdateModel(this, args); }
		}

		protected void OnSaveModel(EventArgs args)
		{
			if (SaveModel != null) { SaveModel(this, args); }
		}

		#endregion

		/// <summary>
		/// Gets the data service.
		/// </summary>
		/// <value>The data service.</value>
		public IMachineDataService DataService { get { return machineServices.GetService<IMachineDataService>(); } }

		/// <summary>
		/// Creates a <see cref="UserControlDataPacket"/> from the current instance for later exchange, without retaining machine data.
		/// </summary>
		/// <returns></returns>
		public UserControlDataPacket SaveResult() { return SaveResult(false); }
	}
}
