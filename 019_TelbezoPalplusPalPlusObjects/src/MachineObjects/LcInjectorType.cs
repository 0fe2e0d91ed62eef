using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Lc injector with fixed penetration depth using a z-drive
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "LcInjectorTypeDescription")]
    public class LcInjectorType : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITemplateBasedMachineObject
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "LcInjectorTypeDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps the stored type object. Through the template interfaces, this object serves as
        /// both a template type and a template-based object. It carries defaults such as
        /// SealingForce and the penetration limits, together with the IsImmutable and
        /// IsEmbeddedResource flags.
        /// </summary>
        internal LcInjectorType(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this LcInjectorType.
        /// </summary>
        public LcInjectorType CreateUpdateObject()
        {
            // Produces a typed editable copy of the type object. Whether an IsImmutable type may
            // be changed is not checked here.
            return PalPlusObjectsExtensions.ToModelObject<LcInjectorType>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // The attribute is read by reflection on every access.
            get
            {
                // Indexing [0] throws if the ModelObject attribute is missing. The attribute name
                // must match TypeName exactly.
                return typeof(LcInjectorType).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
                  ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter IsImmutable.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable { get { return new ParameterAccessor<bool>(this, "IsImmutable"); } }

        /// <summary>
        /// Parameter IsEmbeddedResource.
        /// </summary>
        public ParameterAccessor<bool> IsEmbeddedResource { get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); } }

        /// <summary>
        /// Parameter ZTolerance.
        /// </summary>
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }

       /// <summary>
       /// Parameter PositionTolerance.
       /// </summary>
        public ParameterAccessor<double> PositionTolerance { get { return new ParameterAccessor<double>(this, "PositionTolerance"); } }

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
       /// Parameter SealingForce.
       /// </summary>
        public ParameterAccessor<double> SealingForce { get { return new ParameterAccessor<double>(this, "SealingForce"); } }

       /// <summary>
       /// Parameter MaxIndex.
       /// </summary>
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }

        // ReSharper restore UnusedMember.Local
        #endregion

    }
}
