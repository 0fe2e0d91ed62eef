/*
 * Declares the AspirateSyringe activity as a typed view over the string-keyed parameter store it
 * inherits from Activity. Each of its four Quantity properties (Volume, FlowRate, OverfillRate,
 * PullupDelay) reads and writes one entry under its own name. Each paired _Definition property
 * looks up the parameter definition under that same key. The class holds no execution code; it
 * only exposes the stored values and their definitions.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The name given to the attribute matches the string TypeName returns, and Metadata reads this
    /// attribute back by reflection.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "AspirateSyringe")]
    public class AspirateSyringe : Activity
    {
        /// <summary>
        /// Each constructor hands its argument straight to the matching base constructor and adds
        /// no state of its own.
        /// </summary>
        public AspirateSyringe(IDirectExecutionSession directExecutionSession)
          : base(directExecutionSession)
        {
        }

        internal AspirateSyringe(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public AspirateSyringe()
        {
        }

        public static string TypeName
        {
            get { return "AspirateSyringe"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reads only the attribute declared on this class, not inherited ones, and takes
            // element zero, so the attribute must stay on the class or the index throws.
            get { return ((DriverModelObjectAttribute[])typeof(AspirateSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false))[0]; }
        }

        public Quantity Volume
        {
            get
            {
                Quantity value;
                // When the base store has no Volume entry the getter yields null rather than a
                // default Quantity, so callers must treat null as unset.
                if (base.TryGetValue("Volume", out value))
                    return value;
                return null;
            }
            set { base["Volume"] = value; }
        }

        public IParameterDefinition Volume_Definition
        {
            // Uses the same key as Volume, so renaming one key without the other would separate
            // the value from its definition.
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("Volume"); }
        }

        public Quantity FlowRate
        {
            get
            {
                Quantity value;
                if (base.TryGetValue("FlowRate", out value))
                    return value;
                return null;
            }
            set { base["FlowRate"] = value; }
        }

        public IParameterDefinition FlowRate_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("FlowRate"); }
        }

        public Quantity OverfillRate
        {
            get
            {
                Quantity value;
                if (base.TryGetValue("OverfillRate", out value))
                    return value;
                return null;
            }
            set { base["OverfillRate"] = value; }
        }

        public IParameterDefinition OverfillRate_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("OverfillRate"); }
        }

        public Quantity PullupDelay
        {
            get
            {
                Quantity value;
                if (base.TryGetValue("PullupDelay", out value))
                    return value;
                return null;
            }
            set { base["PullupDelay"] = value; }
        }

        public IParameterDefinition PullupDelay_Definition
        {
            get { return ((IParameterDefinitionContainer)base.Definition).GetParameterDefinition("PullupDelay"); }
        }
    }
}
