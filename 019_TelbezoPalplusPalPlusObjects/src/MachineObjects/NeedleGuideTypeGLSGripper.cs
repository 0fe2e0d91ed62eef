using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    #region NeedleGuideTypeGLSGripper class definition ///////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// NeedleGuideType for GLS grippers
    /// </summary>
    [ModelObject( ModelObjectType.MachineObject, "NeedleGuideTypeGLSGripperDescription" )]
    public class NeedleGuideTypeGLSGripper : MachineObjectData, IUnique, IPermanent, IAutomaticallyCreated, INeedleGuideType
    {
        #region Private members

        //////////////////////////////////////
        // private methods

        /// <summary>
        /// Gets the static metadata for <see cref="NeedleGuideTypeGLSGripper">NeedleGuideTypeGLSGripper</see>.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            // Throws if the ModelObject attribute is missing from this class, because the array is
            // indexed at [0] without a check.
            get { return (typeof( NeedleGuideTypeGLSGripper ).GetCustomAttributes( typeof( ModelObjectAttribute ), false )[0] as ModelObjectAttribute); }
        }

        #endregion

        #region Public members
                
        /// <summary>The .NET name of this <see cref="IMachineObjectData">ITool object's</see> type.</summary>
        public const string TypeName = "NeedleGuideTypeGLSGripperDescription";

        /////////////////////////////////////
        // public methods

        /// <summary>
        /// Internal constructor called for new data objects, or data objects loaded from 
        /// persistent storage.
        /// </summary>
        /// <param name="dataObject">The parameterized data object.</param>
        internal NeedleGuideTypeGLSGripper( MachineObjectData dataObject )
            : base( dataObject )
        {
        }

        /// <summary>
        /// Returns the modifiable copy typed as this class; the base version is hidden with 'new',
        /// not overridden.
        /// </summary>
        public new NeedleGuideTypeGLSGripper CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<NeedleGuideTypeGLSGripper>( base.CreateUpdateObject() );
        }

        /////////////////////////////////////////
        // public Parameter Accessors

        // dataaccessor-value pairs

        public ParameterAccessor<int> Id
        {
            // This Id is the value that tools store in their int NeedleGuideType parameter, so
            // changing it breaks that link for any tool that holds the old value.
            get { return new ParameterAccessor<int>( this, "Id" ); }
        }

        public ParameterAccessor<Vector> Offset
        {
            // Offset vector stored under the key "Offset"; the string key, not the property name,
            // is what the model uses.
            get { return new ParameterAccessor<Vector>( this, "Offset" ); }
        }

        #endregion
    }

    #endregion NeedleGuideTypeGLSGripper class definition ///////////////////////////////////////////////////////////////////////////////
}
