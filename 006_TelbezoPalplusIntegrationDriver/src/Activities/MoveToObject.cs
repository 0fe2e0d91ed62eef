/*
 * Declares the MoveToObject activity, whose five parameters (Target, Index, CutFoil,
 * OpenCoverPlate, UseTouchDown) are held in the inherited string-keyed store, each with a
 * _Definition property looked up under the same key. Reference and boolean values come back as
 * null when absent. The class also implements ILocalValidation, checking locally that a vial
 * target is not combined with an index.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Activity = Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "MoveToObject")]
    public class MoveToObject : Activity, ILocalValidation
    {
        public MoveToObject(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal MoveToObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public MoveToObject()
        {
        }

        public static string TypeName
        {
            get { return "MoveToObject"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reads this class's own attribute by reflection; the index assumes it is present.
            get { return ((DriverModelObjectAttribute[])typeof(MoveToObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                // Returns null when no Target entry exists.
                if (base.TryGetValue("Target", out value))
                    return value;
                return null;
            }
            set { base["Target"] = value; }
        }

        public IParameterDefinition Target_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Target"); }
        }

        public int? Index
        {
            get
            {
                int value;
                // Index is nullable so an absent entry can be told apart from a stored zero.
                if (base.TryGetValue("Index", out value))
                    return value;
                return null;
            }
            set { base["Index"] = value; }
        }

        public IParameterDefinition Index_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Index"); }
        }

        public bool? CutFoil
        {
            get
            {
                bool value;
                // Each of the three flags has three states: true, false, or null when never
                // stored.
                if (base.TryGetValue("CutFoil", out value))
                    return value;
                return null;
            }
            set { base["CutFoil"] = value; }
        }

        public IParameterDefinition CutFoil_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("CutFoil"); }
        }

        public bool? OpenCoverPlate
        {
            get
            {
                bool value;
                if (base.TryGetValue("OpenCoverPlate", out value))
                    return value;
                return null;
            }
            set { base["OpenCoverPlate"] = value; }
        }

        public IParameterDefinition OpenCoverPlate_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("OpenCoverPlate"); }
        }

        public bool? UseTouchDown
        {
            get
            {
                bool value;
                if (base.TryGetValue("UseTouchDown", out value))
                    return value;
                return null;
            }
            set { base["UseTouchDown"] = value; }
        }

        public IParameterDefinition UseTouchDown_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("UseTouchDown"); }
        }

        /// <summary>
        /// Returns null when the parameters are consistent, or one message naming both offending
        /// parameters, joined with a pipe in "Target|Index".
        /// </summary>
        IActivityValidationMessage ILocalValidation.Validate()
        {
            int? index = this.Index;
            IModuleReference target = this.Target;
            // Rejects only the vial case: for example, Target set to an IVialReference with Index
            // 3 produces the message, the same target with no Index passes, and any other kind of
            // reference passes even when it has an Index.
            if (target != null && target is IVialReference && index.HasValue)
                return new ActivityValidationMessage(this, "The Target volatile Object cannot have an Index.", "Target|Index");
            return null;
        }
    }
}
