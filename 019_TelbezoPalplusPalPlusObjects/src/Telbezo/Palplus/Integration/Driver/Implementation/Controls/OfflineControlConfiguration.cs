using System;
using System.Collections.Generic;
using System.IO;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Controls
{
	public abstract class OfflineControlConfiguration : Driver.Controls.ControlConfiguration
	{
		/// <summary>
		/// Only the compressed form is serialized; MachineData compresses and decompresses on every
		/// access.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		internal byte[] machineDataTransfer { get; set; }

		internal byte[] MachineData {
			get {
				if (machineDataTransfer == null) { return null; }
				// Each read decompresses again, so read it once into a local.
				return DataExchange.ExchangeHelper.Decompress(machineDataTransfer);
			}
			set {
				if (value == null)
				{
					machineDataTransfer = null;
				}
				// This line also runs for null, so whatever Compress returns for null is what gets
				// stored.
				machineDataTransfer = DataExchange.ExchangeHelper.Compress(value);
			}
		}
		
		protected readonly IMachineOfflineService offlineService;

		internal IControlDataSource GetOfflineDataSource() {
			return new ConfigurationOfflineDataSource(machineServices);
		}

		/// <summary>
		/// Returns a list of required <see cref="MachineObjectReference"/> to run the configuration instance.
		/// After the user has viewed/edited the configuration instance the changes are make accaccessable via <see cref="Control.OnConfigurationUpdate"/>
		/// </summary>
		public abstract IEnumerable<MachineObjectReference> RequestMachineDataObjects { get; }

		public virtual IEnumerable<KeyValuePair<Uri,string>> RequestMachineDataObjectsMatchingTypes { get { return null; } }

		public abstract IEnumerable<string> RequiredParameterNames { get; }

		/// <summary>
		/// Initializes an instance of the <see cref="OfflineControlConfiguration"/> class.
		/// </summary>
		protected internal OfflineControlConfiguration() : base(PalPlusMachineServiceFactory.CreateOffline())
		{
			// The offline factory always provides this service, which the constructor assumes.
			this.offlineService = machineServices.GetService<IMachineOfflineService>();
			// Only the machine parameter fragment is synchronized with the offline data.
			this.offlineService.SynchronizedParameterFragment = Telbezo.Palplus.Base.ParameterFramework.ParameterFragment.Machine;
		}

		/// <summary>
		/// Initializes the instance.
		/// </summary>
		protected internal override void Initialize()
		{
			
			// we need to hydrate the machine objects after serialization
			// the xsd.exe tool does not create connections between the object instances
			// so they need to be connected again
			//
			var machineData = this.MachineData;
			// The stored data is read once into a local before it is cleared below.
			if (machineData != null)
			{
				// This loads the same buffer into the offline service once, and the next line
				// loads it a second time.
				this.LoadMachineData(this.offlineService);

				LoadMachineDataFromStream(this.offlineService,
					new MemoryStream(machineData)
					);
				// removed machine data should be reloaded once
				this.MachineData = null;
			}

			// The base call comes last, so LoadModel sees the loaded machine data.
			base.Initialize();
		}

		/// <summary>
		/// Loads the MachineData into the specified offline service.
		/// </summary>
		/// <param name="offlineServiceToLoadData">The offline service.</param>
		internal void LoadMachineData(IMachineOfflineService offlineServiceToLoadData)
		{
			var machineData = this.MachineData;
			if (machineData != null)
			{
				LoadMachineDataFromStream(offlineServiceToLoadData,
					new MemoryStream(machineData)
					);
			}
		}


		/// <summary>
		/// Saves the machine data to a buffered array.
		/// </summary>
		/// <returns></returns>
		internal static byte[] SaveMachineDataToArray(IMachineOfflineService offlineService)
		{
			MemoryStream memoryStream = new MemoryStream();

			// Disposing the provider may close the memory stream, so the array is taken inside the
			// using block after Flush.
			using (var dataStreamToWrite = new GZipOfflineDataProvider(memoryStream))
			{
				offlineService.WriteConfiguration(dataStreamToWrite);
				dataStreamToWrite.Flush();
				return memoryStream.ToArray();
			}
		}
		
		/// <summary>
		/// Loads the machine data from a stream.
		/// </summary>
		/// <param name="dataStream">The data stream.</param>
		internal static void LoadMachineDataFromStream(IMachineOfflineService offlineService, Stream dataStream)
		{
			// The data must be in the GZip provider format written by SaveMachineDataToArray.
			using (var dataStreamToRead = new GZipOfflineDataProvider(dataStream))
			{

				offlineService.ReadConfiguration(dataStreamToRead);
			}
		}

		/// <summary>
		/// Gets a flag which indicates if the user has changed the configuration data and wants the machine data to be returned as well.
		/// </summary>
		/// <value>
		///   <c>true</c> if result should return machine data; otherwise, <c>false</c>.
		/// </value>
		public virtual bool ResultReturnMachineData { get { return false; } }

		public override Driver.Controls.UserControlDataPacket SaveResult(bool retainMachineData)
		{
			// Handlers run first so their changes to the model go into the saved machine data.
			OnSaveModel(EventArgs.Empty);

			// If neither the caller nor the subclass asks for it, machine data is cleared and the
			// packet carries none.
			if (retainMachineData || ResultReturnMachineData)
			{
				MachineData = SaveMachineDataToArray(offlineService);
			}
			else
			{
				MachineData = null;
			}

			// The packet wraps this instance and is marked as a Result.
			return new Driver.Controls.UserControlDataPacket(this) { ExchangeStateInternal = DataExchange.ExchangeMode.Result };
		}
	}
}
