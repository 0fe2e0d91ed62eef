using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Syringe that can clamp and penetrate vessels.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "LcInjectorDescription")]
    public class LcInjector : MachineObjectData, IObstacle, INeedleGuideDependentTeachTarget, ITeachTarget, ITeachable, IConstForceInjector, IInjector, IPenetratable, IMoveTarget
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "LcInjectorDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing machine object. Unlike InjectorLcStandAlone, it has no LcInjectorType
        /// reference and implements neither ICopyable nor ICreatable.
        /// </summary>
        internal LcInjector(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this LcInjector.
        /// </summary>
        public LcInjector CreateUpdateObject()
        {
            // Returns a typed editable copy. Edits to the copy do not change this instance.
            return PalPlusObjectsExtensions.ToModelObject<LcInjector>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // The attribute is looked up again each time and never cached.
            get
            {
                // Indexing [0] requires the ModelObject attribute on LcInjector. Its name must
                // equal TypeName.
                return typeof(LcInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
                  ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter SealingForce.
        /// </summary>
        public ParameterAccessor<double> SealingForce { get { return new ParameterAccessor<double>(this, "SealingForce"); } }

        /// <summary>
        /// Parameter PenetrationSpeed.
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }

       /// <summary>
       /// Parameter DepenetrationSpeed.
       /// </summary>
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }

       /// <summary>
       /// Parameter DefNdlPenetrDepth.
       /// </summary>
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }

       /// <summary>
       /// Parameter MaxNdlPenetrDepth.
       /// </summary>
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }

       /// <summary>
       /// Parameter MaxIndex.
       /// </summary>
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }

        // ReSharper restore UnusedMember.Local
        #endregion

    }
}
