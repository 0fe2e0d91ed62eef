/*
 * Declares the PenetrateObject activity as a typed wrapper over the inherited parameter store.
 * Target holds a module reference, Index an optional integer, and Depth and Speed are Quantity
 * values, each stored under its own name. Each has a _Definition property fetched under the same
 * key. Unlike MoveToObject, this class adds no local validation of Target against Index.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    [DriverModelObject(DriverModelObjectType.Activity, "PenetrateObject")]
    public class PenetrateObject : Activity
    {
        public PenetrateObject(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal PenetrateObject(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public PenetrateObject()
        {
        }

        public static string TypeName
        {
            get { return "PenetrateObject"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reflection lookup of the class's own attribute, taking the first match.
            get { return ((DriverModelObjectAttribute[])typeof(PenetrateObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public IModuleReference Target
        {
            get {
                IModuleReference value;
                // Returns null when the store has no Target entry.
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
                // Null marks an absent Index, distinct from a stored zero.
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

        public Quantity Depth
        {
            get
            {
                Quantity value;
                // An absent Depth comes back as null, not as a zero quantity.
                if (base.TryGetValue("Depth", out value))
                    return value;
                return null;
            }
            set { base["Depth"] = value; }
        }

        public IParameterDefinition Depth_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Depth"); }
        }

        public Quantity Speed
        {
            get
            {
                Quantity value;
                // Same pattern: a missing Speed entry yields null.
                if (base.TryGetValue("Speed", out value))
                    return value;
                return null;
            }
            set { base["Speed"] = value; }
        }

        public IParameterDefinition Speed_Definition
        {
            // Looks up the definition under the Speed key used by the property above.
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Speed"); }
        }
    }
}
