/*
 * Keeps the driver's tray system model, loaded from machine data, in step with changes. ChangeSlot
 * applies and stores one slot change. It then either reloads at once in manual-update mode, or
 * waits on a slot-change state machine; a failure or timeout marks the model for a full reload.
 * HandleMachineObjectChanged filters tray-related objects and switches to automatic mode. It
 * updates the model unless a slot change is pending, refreshes the module manager for trays, and
 * raises TraySystemUpdate. ReloadTraySystem creates the model on first use. After that it reloads
 * when forced, when flagged, or in manual mode when the model is older than 30 seconds.
 * ModuleManager must be set before tray events or forced reloads reach it.
 */
using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using NLog;
using ParameterFragment = Telbezo.Palplus.Base.ParameterFramework.ParameterFragment;
namespace Telbezo.Palplus.Integration.Driver.Implementation
{
	internal class TraySystemConfiguration
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();
		#region Member

		private readonly IMachineDataService machineDataService;
		private TraySystem traySystem;
		private TraySystemUpdateMode updateMode;
		/// <summary>
		/// Built with this instance, so it can reach the tray system and data service; its
		/// IsPending state is shared with HandleMachineObjectChanged.
		/// </summary>
		private readonly TraySystemSlotChangeStateMachine _changeStateMachine;

		#endregion
		#region Constructor

		internal TraySystemConfiguration(IMachineDataService dataService)
		{
			this.machineDataService = dataService;
            _changeStateMachine = new TraySystemSlotChangeStateMachine(this);
        }

		#endregion
		#region Public methods

		internal TraySystem TraySystem
		{
			get { return this.traySystem; }
		}

		internal TraySystemUpdateMode UpdateMode
		{
			get { return this.updateMode; }
			set { this.updateMode = value; }
		}

		internal ModuleDataManager ModuleManager
		{
			get; set;
		}

		internal IMachineDataService MachineDataService
		{
			get { return this.machineDataService; }
		}

        /// <summary>
        /// 	Change the tray-vial loaded into the given slot
        /// </summary>
        /// <param name = "slot"></param>
        /// <param name = "trayTypeReference"></param>
        /// <param name = "vialTypeReference"></param>
        internal void ChangeSlot(TraySlot slot, MachineObjectReference trayTypeReference, MachineObjectReference vialTypeReference)
        {
            // Only one slot change may run at a time; a second one throws before any state
            // changes.
            if (_changeStateMachine.IsPending)
            {
                throw new DriverOperationFailedException("A change Slot operation is already in progress!");
            }

            // The target is set before the change, so that change notifications arriving meanwhile
            // see IsPending and do not update the model themselves.
            _changeStateMachine.SetTarget(slot, trayTypeReference, vialTypeReference);

            try
            {
                // Step 1. Execute Change on Slot
                traySystem.ChangeSlot(slot, trayTypeReference, vialTypeReference);
                
                // Step 2. Store restricted change
                traySystem.Store(MachineDataService, slot);

                // Step 3. Poll for changes
                if (this.UpdateMode == TraySystemUpdateMode.ManualUpdateRequired)
                {
                    // In manual mode no notifications arrive, so the model is reloaded at once
                    // with force.
                    ReloadTraySystem(true);
                }
                else
                {
                    // False means the wait timed out; the next ReloadTraySystem(bool) then does a
                    // full reload.
                    var completed = _changeStateMachine.Wait();
                    if(!completed)
                    {
                        logger.Warn("Run into Timeout waiting for SlotChange. Mark TraySystem to be fully reloaded...");
                        _needsTobeReloaded = true;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure marks the model as stale before rethrowing.
                _needsTobeReloaded = true;
                throw;
            }finally
            {
                // Runs on every path, including when an exception is thrown.
                _changeStateMachine.Finallize();
            }

		}


		#endregion

		#region TraySystemUpdate event

		public event EventHandler<TraySystemChangeEventArgs> TraySystemUpdate;

	    /// <summary>
	    /// Set after a failed or timed-out slot change; it turns the next ReloadTraySystem(bool)
	    /// into a forced reload and is cleared after a successful create or reload.
	    /// </summary>
	    private bool _needsTobeReloaded; 

		/// <summary>
		/// Returns false only for a removed ITray object and true otherwise, including for non-tray
		/// objects. args stays null when there is no event to raise.
		/// </summary>
		internal bool HandleMachineObjectChanged(MachineObjectEventArgs machineObjectEventArgs, out TraySystemChangeEventArgs args)
		{
			args = null;
			var modifiedMachineObject = (MachineObjectData)machineObjectEventArgs.ModifiedMachineObject;
			var changedType = machineObjectEventArgs.ChangedType;

			var machineObjectDescription = modifiedMachineObject.MachineObjectDescription;
			var parent = machineObjectEventArgs.Parent;

			if (IsTrayObject(modifiedMachineObject.MachineObjectDescription))
			{
				// Any tray-related change switches to Automatic mode. ChangeSlot then waits for
				// notifications, and the 30-second periodic reload stops.
				this.UpdateMode = TraySystemUpdateMode.Automatic;
				logger.Debug("TraySystem object changed:<{0}>{1} Parent={3} Children={2} Obj={4}",changedType, modifiedMachineObject.Name, modifiedMachineObject.Children != null ? modifiedMachineObject.Children.Count() : 0 , parent!=null ? parent.ObjectName : "None",machineObjectEventArgs);

				// only update if not pending
				if (!this._changeStateMachine.IsPending)
				{
                    this.TraySystem.UpdateMachineObjectChanged(this.MachineDataService, machineObjectEventArgs);
				}
				
				args = null;
				if (machineObjectDescription.HasCapability("ITray"))
				{
                    if (changedType == MachineObjectChangedType.Removed)
                    {
                        // return on remove without event, plus don't update the modules! 
                        // (a tray will only be removed, if it is no longer in the machine, so there is not really a modul anymore!)
                        return false;
                    }
                    else
                    {
                        // modification includes change and new
                        // tray
                        TraySlot slot = this.TraySystem.GetSlotOfTray(modifiedMachineObject.GetReference());
                        // A new tray may not be in the model yet, so its slot is looked up through
                        // the parent instead.
                        if (slot == null && machineObjectEventArgs.Parent != null )
                        {
                            logger.Trace("Slot not found by Reference, using Parent instead." + modifiedMachineObject);
                            slot = this.TraySystem.GetSlot(machineObjectEventArgs.Parent);
                        }

                        args = new TraySystemChangeEventArgs(machineObjectEventArgs.ChangedType, TraySystemAffectedPart.Tray);
                        args.Tray = this.ModuleManager.UpdateModule(modifiedMachineObject);
                        if (slot != null)
                        {
                            args.SlotIndex = slot.Index;
                            args.ContainerName = slot.TrayContainer.ContainerReference.ObjectName;
                        }
                    }
				}
				else if (machineObjectDescription.HasCapability("TrayContainer"))
				{
					// Only removed or modified containers raise an event; other change types leave
					// args null.
					if (changedType == MachineObjectChangedType.Removed || changedType == MachineObjectChangedType.Modified)
					{
						// container
						args = new TraySystemChangeEventArgs(machineObjectEventArgs.ChangedType, TraySystemAffectedPart.Container);
						args.ContainerName = modifiedMachineObject.Name;
					}
				}

				if (args != null && this.TraySystemUpdate != null)
				{
					this.TraySystemUpdate(this, args);
				}
			}

			return true;
		}

		/// <summary>
		/// True if the object has any of the four tray capabilities.
		/// </summary>
		internal static bool IsTrayObject(IMachineObjectDescriptionData obj)
		{
			if (obj.HasCapability("ITray"))
				return true;
			if (obj.HasCapability("ITrayType"))
				return true;
			if (obj.HasCapability("TrayContainer"))
				return true;
			if (obj.HasCapability("ITraySlot"))
				return true;

			return false;
		}

		/// <summary>
		/// Creates or reloads through the MachineDataService property and raises TraySystemUpdate
		/// on every call. Unlike the bool overload, it does not refresh modules.
		/// </summary>
		internal void ReloadTraySystem(IMachineDataService dataService)
		{
			// create if not exists already.
			if(traySystem == null)
			{
                this.traySystem = TraySystem.Create(this.MachineDataService);
			    this._needsTobeReloaded = false;
			}
			else
			{
				this.traySystem.Reload(this.MachineDataService);
				this._needsTobeReloaded = false;
			}

			if (this.TraySystemUpdate != null)
			{
				this.TraySystemUpdate(this, new TraySystemChangeEventArgs());
			}
		}

		internal void ReloadTraySystem()
		{
			ReloadTraySystem(false);
		}

		/// <summary>
		/// Example: manual mode, force false, model last updated 45 seconds ago, so 45 &gt; 30 and
		/// force becomes true. In automatic mode nothing is reloaded unless forced or flagged.
		/// </summary>
		internal void ReloadTraySystem(bool force)
		{
			if (traySystem == null)
			{
				// no traysystem to update -> initialize
			    this.traySystem = TraySystem.Create(this.MachineDataService);
			    this._needsTobeReloaded = false;
			}
			else
			{
				Exception ex = null;
				try
				{
					if (this.traySystem != null)
					{
						if (this._needsTobeReloaded)
						{
							// force because something went wrong!
							force = true;
						}

						// periodic reload because manual updates are not triggered automatically!
						if (this.UpdateMode == TraySystemUpdateMode.ManualUpdateRequired && !force)
						{
							if ((DateTime.UtcNow - this.traySystem.LastUpdated) > TimeSpan.FromSeconds(30))
							{
								// trigger update after 30 seconds
								force = true;
							}
						}

						if (force)
						{
							this.traySystem.Reload(this.MachineDataService);
							foreach (var slot in this.TraySystem.GetSlotsWithTrays())
							{
								if (slot.TrayObject != null)
								{
									this.ModuleManager.UpdateModule(slot.TrayObject);
								}
							}
							if (this.TraySystemUpdate != null)
							{
								this.TraySystemUpdate(this, new TraySystemChangeEventArgs());
							}
						}

						// When the flag was set, force became true, so clearing it here follows a
						// reload. A caught exception skips this line and the flag stays set.
						this._needsTobeReloaded = false;
					}
				}
				catch (PalException pex)
				{
					ex = pex;
				}
				catch (TimeoutException tex)
				{
					ex = tex;
				}
				catch (System.ServiceModel.CommunicationException cex)
				{
					ex = cex;
				}

				// Only these three exception types are logged instead of thrown; any other type
				// propagates to the caller.
				if (ex != null)
				{
					logger.Error("Error while reloading tray system.", ex);
				}

			}
		}
		#endregion
	}
}
