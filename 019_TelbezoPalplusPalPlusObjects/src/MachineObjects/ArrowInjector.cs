/*
 * Gives typed, named access to the parameters of a MachineObjectData record registered as
 * "ArrowInjectorDescription": penetration and depenetration speeds, Z and position tolerances,
 * default, maximum and minimum needle penetration depths, and MaxIndex. The class stores no state
 * of its own. Every data access goes through the base object, either directly or through a
 * ParameterAccessor bound to this instance and a parameter-name string. The TypeName constant
 * repeats the attribute's name argument, so renaming one without the other makes them disagree.
 */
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
    [ModelObject(ModelObjectType.MachineObject, "ArrowInjectorDescription")]
    public class ArrowInjector : MachineObjectData, ICopyable, ICreatable, ITeachTarget, ITeachable, IInjector, IConditioningStation, IPenetratable, IMoveTarget, IMinPenetrationDepthTarget
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "ArrowInjectorDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Internal, so only code in this assembly can create a wrapper. The data object is passed
        /// straight to the base constructor with no checks here.
        /// </summary>
        internal ArrowInjector(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this ArrowInjector.
        /// </summary>
        public ArrowInjector CreateUpdateObject()
        {
            // The base returns an untyped update object. ToModelObject turns it into an
            // ArrowInjector, so callers editing it keep the typed parameter accessors below.
            return PalPlusObjectsExtensions.ToModelObject<ArrowInjector>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // Reflection runs on every read and the result is not cached. Passing false ignores
            // attributes inherited from base types, so only the ModelObject attribute declared on
            // this class is found.
            get
            {
                // Index 0 is present because the class carries its ModelObject attribute. The
                // as-cast yields null rather than throwing if that element were of another type.
                return typeof(ArrowInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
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
