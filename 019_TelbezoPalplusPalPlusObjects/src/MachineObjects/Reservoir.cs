using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// The reservoir is an endless well, the PAL is penetrated into it. It can be used accordingly to a well.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ReservoirDescription")]
    public class Reservoir : MachineObjectData, ICopyable, ICreatable, IVial, IPenetratable, IMoveTarget, IObstacle, ITeachTarget, ITeachable
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "ReservoirDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an already loaded machine object so its stored parameters can be read and written
        /// by name. It is internal, so instances come from the model conversion path and not from
        /// outside callers.
        /// </summary>
        internal Reservoir(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this Reservoir.
        /// </summary>
        public Reservoir CreateUpdateObject()
        {
            // The base class produces an untyped editable copy, and this call turns it into a
            // Reservoir. Edits made through the copy's accessors stay on the copy, not on this
            // instance.
            return PalPlusObjectsExtensions.ToModelObject<Reservoir>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // This is computed on every read and not cached, so each access repeats the reflection
            // lookup.
            get
            {
                // The lookup relies on the ModelObject attribute on this class. If that attribute
                // is removed, indexing [0] throws. The attribute also carries the same name as
                // TypeName, so the two strings must be changed together.
                return typeof(Reservoir).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
                  ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter Volume.
        /// </summary>
        public ParameterAccessor<double> Volume { get { return new ParameterAccessor<double>(this, "Volume"); } }

        /// <summary>
        /// Parameter MaxNdlPenetrDepth.
        /// </summary>
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }

        /// <summary>
        /// Parameter DefNdlPenetrDepth.
        /// </summary>
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }

        /// <summary>
        /// Parameter PenetrationSpeed.
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }

        /// <summary>
        /// Parameter DepenetrationSpeed.
        /// </summary>
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }

        /// <summary>
        /// Parameter MaxIndex.
        /// </summary>
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }

        /// <summary>
        /// Parameter ZTolerance.
        /// </summary>
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }

        /// <summary>
        /// Parameter Diameter.
        /// </summary>
        public ParameterAccessor<double> Diameter { get { return new ParameterAccessor<double>(this, "Diameter"); } }

        /// <summary>
        /// Parameter Height.
        /// </summary>
        public ParameterAccessor<double> Height { get { return new ParameterAccessor<double>(this, "Height"); } }

        /// <summary>
        /// Parameter VialType.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "VialType"); } }

        // ReSharper restore UnusedMember.Local
        #endregion
    }
}
