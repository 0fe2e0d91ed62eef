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
    [ModelObject(ModelObjectType.MachineObject, "InjectorLcStandAloneDescription")]
    public class InjectorLcStandAlone : MachineObjectData, ICopyable, ICreatable, INeedleGuideDependentTeachTarget, ITeachTarget, ITeachable, IConstForceInjector, IInjector, IPenetratable, IMoveTarget, IObstacle
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "InjectorLcStandAloneDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing machine object. The LcInjectorType parameter refers to another machine
        /// object by reference, not by containment.
        /// </summary>
        internal InjectorLcStandAlone(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this InjectorLcStandAlone.
        /// </summary>
        public InjectorLcStandAlone CreateUpdateObject()
        {
            // Returns a typed editable copy. The LcInjectorType reference is held by the copy as a
            // reference value.
            return PalPlusObjectsExtensions.ToModelObject<InjectorLcStandAlone>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // This reflects on every access, and no result is stored.
            get
            {
                // Indexing [0] throws without the ModelObject attribute. The attribute's name must
                // stay equal to TypeName.
                return typeof(InjectorLcStandAlone).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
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

       /// <summary>
       /// Parameter LcInjectorType.
       /// </summary>
        public ParameterAccessor<MachineObjectReference> LcInjectorType { get { return new ParameterAccessor<MachineObjectReference>(this, "LcInjectorType"); } }

        // ReSharper restore UnusedMember.Local
        #endregion

    }
}
