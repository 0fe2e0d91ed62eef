using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Syringe that can penetrate vessels.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "InjectorDescription")]
    public class Injector : MachineObjectData, ICopyable, ICreatable, ITeachTarget, ITeachable, IInjector, IConditioningStation, IPenetratable, IMoveTarget, IMinPenetrationDepthTarget
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "InjectorDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing machine object. The accessors below look up parameters by their string
        /// names, so each name must match the stored parameter exactly.
        /// </summary>
        internal Injector(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this Injector.
        /// </summary>
        public Injector CreateUpdateObject()
        {
            // Returns a typed editable copy. Changes go to the copy, which this instance does not
            // see.
            return PalPlusObjectsExtensions.ToModelObject<Injector>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // This is not cached, so every read reflects over the class attributes again.
            get
            {
                // Indexing [0] requires the ModelObject attribute to stay on Injector. Its type
                // name must stay equal to TypeName.
                return typeof(Injector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
                  ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter PenetrationSpeed.
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }

        /// <summary>
        /// Parameter DepenetrationSpeed.
        /// </summary>
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }

        /// <summary>
        /// Parameter ZTolerance.
        /// </summary>
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }

        /// <summary>
        /// Parameter PositionTolerance.
        /// </summary>
        public ParameterAccessor<double> PositionTolerance { get { return new ParameterAccessor<double>(this, "PositionTolerance"); } }

        /// <summary>
        /// Parameter DefNdlPenetrDepth.
        /// </summary>
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }

        /// <summary>
        /// Parameter MaxNdlPenetrDepth.
        /// </summary>
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }

        /// <summary>
        /// Parameter MinNdlPenetrDepth.
        /// </summary>
        public ParameterAccessor<double> MinNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MinNdlPenetrDepth"); } }

        /// <summary>
        /// Parameter MaxIndex.
        /// </summary>
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }

        // ReSharper restore UnusedMember.Local
        #endregion

    }
}
