using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="en">
	/// Description to follow
	/// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayContainerTypeCustom : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITeachingGeometryInfo
    {
		/// <summary>
		/// Registered type name; template-based type supplying teaching geometry to containers that
		/// reference it.
		/// </summary>
		public const string TypeName = "TrayContainerTypeCustomDescription";
		#region construction

        internal TrayContainerTypeCustom(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TrayContainerTypeCustom CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<TrayContainerTypeCustom>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(TrayContainerTypeCustom)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Wenn diese Flag auf true gesetzt ist, kann das Objekt zur Laufzeit nicht mehr geändert werden (Standard-Objekt).
        /// </summary>
		public ParameterAccessor<bool> IsImmutable
		{
			get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
		}

        /// <summary>
        /// Falls dieses Flag auf true gesetzt ist, wird das Embedded Ressource File dieses Objekts nicht im Framework beim Laden überschrieben
        /// </summary>
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
		}

        /// <summary>
        /// TeachTarget Position für den TrayContainer relativ zum ObjectOrigin
        /// </summary>
		public ParameterAccessor<Vector> OffsetTeachPosition1
		{
			// Teach target relative to the object origin; moving the origin shifts the taught
			// point too.
			get { return new ParameterAccessor<Vector>(this, "OffsetTeachPosition1"); }
		}

        /// <summary>
        /// Hindernis um den Tray
        /// </summary>
		public ParameterAccessor<Cuboid> Obstacle
		{
			// Collision volume around the tray used for path planning.
			get { return new ParameterAccessor<Cuboid>(this, "Obstacle"); }
		}
	}
}
