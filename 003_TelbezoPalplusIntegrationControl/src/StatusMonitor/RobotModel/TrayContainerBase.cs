namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusObjects.Spezialized;
    using NLog;
    using System.Windows.Media.Media3D;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Base class for various Tray containers
    /// </summary>
    internal abstract class TrayContainerBase : Module
    {
        /// <summary>
        /// Trays this container holds
        /// </summary>
        private Tray[] trays;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrayContainerBase"/> class.
        /// </summary>
        protected TrayContainerBase()
        {
        }

        #region Properties

        /// <summary>
        /// Gets the TrayContainer object logical representation of container.
        /// </summary>
        /// <value>
        /// The tray container.
        /// </value>
        protected TrayContainer TrayContainer { get; private set; }

        #endregion

        #region Overrides of Module

        /// <summary>
        /// Does the data layer loading of this container.
        /// </summary>
        protected override void UpdateData()
        {
            base.UpdateData();
            // The container is fetched once and cached. It is only retried while it is still null.
            this.TrayContainer = this.TrayContainer ?? this.GetTrayContainer();
        }

        /// <summary>
        /// Updates this spatial.
        /// </summary>
        protected override void UpdateSpatial()
        {
            base.UpdateSpatial();

            TrayContainer trayContainer = this.TrayContainer;
            if (trayContainer != null)
            {
                if (this.trays == null)
                {
                    // The array size is fixed from SlotCount on first use, so a later change in
                    // slot count is not picked up.
                    this.trays = new Tray[this.TrayContainer.SlotCount];
                }

                for (int index = 0; index < this.trays.Length; index++)
                {
                    // Slots are 1-based while the array is 0-based.
                    TraySlot trayslot = trayContainer.GetSlot(index + 1);

                    if (trayslot.HasTray)
                    {
                        int slotSpan = 1;
                        if (trayslot.TrayTypeObject.MachineObjectDescription.HasParameter("SlotSpan"))
                        {
                            // A tray may span several slots, and the span defaults to 1.
                            slotSpan = trayslot.TrayTypeObject.GetValue<int>("SlotSpan");
                        }

                        // The rack type name is prefixed with "RackType" to match the tray types
                        // registered in SpatialFactory.
                        this.SetTray(this.GetSlotParent(trayslot.Index), trayslot.Index, slotSpan, trayslot.TrayReference, "RackType" + trayslot.TrayTypeObject.Name);
                    }
                    else
                    {
                        this.SetTray(null, index + 1, 1, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the tray at the specified slot index.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="slotIndex">The slot index.</param>
        /// <param name="slotSpan">The slot span.</param>
        /// <param name="rackReference">The rack reference.</param>
        /// <param name="rackTypeName">The rack type name.</param>
        private void SetTray(Spatial parent, int slotIndex, int slotSpan, MachineObjectReference rackReference, string rackTypeName)
        {
            // A null reference means the slot is empty, and any tray shown there is removed.
            if (rackReference != null)
            {
                // ensure that the tray is created
                Tray tray = this.trays[slotIndex - 1];

                if (tray == null)
                {
                    tray = SpatialFactory.CreateSpatial(rackTypeName) as Tray;

                    if (tray != null)
                    {
                        this.trays[slotIndex - 1] = tray;

                        // Parent is set before Initialize and Attach, so the tray attaches under
                        // the slot parent.
                        tray.Parent = parent;
                        tray.Initialize(rackReference);
                        tray.Attach();
                    }
                }

                // set tray translation
                if (tray != null)
                {
                    // The offset is reapplied on every update, so tray positions follow changes in
                    // the slot data.
                    tray.Translation = this.GetSlotOffset(slotIndex, slotSpan);
                }
            }
            else
            {
                // ensure the tray is destroyed
                Tray tray = this.trays[slotIndex - 1];
                if (tray != null)
                {
                    tray.Detach();
                    tray.Parent = null;

                    this.trays[slotIndex - 1] = null;
                }
            }
        }

        /// <summary>
        /// validate method
        /// </summary>
        /// <returns>true if ok or false</returns>
        protected internal override bool Validate()
        {
            return this.TrayContainer != null && base.Validate();
        }

        #endregion

        /// <summary>
        /// Gets the TrayContainer object which represents the Container_ file for this container.
        /// </summary>
        /// <returns>The <see cref="TrayContainer"/></returns>
        protected abstract TrayContainer GetTrayContainer();

        /// <summary>
        /// Gets the parent of the tray in the supplied slot index.
        /// </summary>
        /// <param name="slotIndex">Index of the slot.</param>
        /// <returns>The spatial parent of the tray.</returns>
        protected abstract Spatial GetSlotParent(int slotIndex);

        /// <summary>
        /// Gets the offset of the tray in the supplied slot index.
        /// </summary>
        /// <param name="slotIndex">Index of the slot.</param>
        /// <param name="slotSpan">The slot span.</param>
        /// <returns>
        /// The <see cref="Vector3D"/>
        /// </returns>
        protected abstract Vector3D GetSlotOffset(int slotIndex, int slotSpan);
    }
}
