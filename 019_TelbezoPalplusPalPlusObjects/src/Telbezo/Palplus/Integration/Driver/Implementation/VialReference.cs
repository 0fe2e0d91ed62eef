using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Reference to a vial
    /// </summary>
    internal class VialReference : ModuleReference, IVialReference
    {
        /// <summary>
        /// Set only by the constructor; the value is stored as passed, with no range check against
        /// the tray's capacity.
        /// </summary>
        public int Index { get; private set; }
        /// <summary>
        /// The tray given at construction; later moves are not reflected here.
        /// </summary>
        public IModuleReference Tray { get; private set; }

        /// <param name="volatailVial">Vial's machine object reference</param>
        /// <param name="tray">Current holder</param>
        /// <param name="index">Index position</param>
        internal VialReference(MachineObjectReference volatailVial, IModuleReference tray, int index) : base(volatailVial)
        {
            this.Index = index;
            this.Tray = tray;
        }
    }
}
