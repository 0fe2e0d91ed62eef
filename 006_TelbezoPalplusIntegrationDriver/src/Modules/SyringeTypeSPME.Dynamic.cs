namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
        /// <summary>
        /// Holds all information about the SyringeTypeSPMEDescription Driver Object.
        /// </summary>
        [DriverModelObject(DriverModelObjectType.Module, "SyringeTypeSPMEDescription")]
        public class SyringeTypeSPME : DynamicModule
        {
            /// <summary>
            /// Constructor 
            /// </summary>
            /// <remarks>
            ///   Not intended to be called.
            /// </remarks>
            internal SyringeTypeSPME()
                : base()
            {
            }

            /// <summary>
            /// Returns type name as defined in the Driver Model.
            /// </summary>
            public static string TypeName
            {
                // This string must match the name in the DriverModelObject attribute on this
                // class, since both identify the same driver model object.
                get { return "SyringeTypeSPMEDescription"; }
            }
  
            private static DriverModelObjectAttribute Metadata
            {
                // Reflects on every access; if the DriverModelObject attribute were removed,
                // indexing element zero would throw IndexOutOfRangeException.
                get { return (DriverModelObjectAttribute)typeof(SyringeTypeSPME).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; }
            }

            /// <summary>
            /// The value of attribute IsImmutable as a nullable type. Null if not set.
            /// </summary>
            public Nullable<bool> IsImmutable
            {
                // Returns null rather than false when unset, so an absent flag stays
                // distinguishable from a false one.
                get { bool value; if(TryGetValue<bool>("IsImmutable", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute IsEmbeddedResource as a nullable type. Null if not set.
            /// </summary>
            public Nullable<bool> IsEmbeddedResource
            {
                get { bool value; if(TryGetValue<bool>("IsEmbeddedResource", out value)) return value; else return null; }
            }


            /// <summary>
            /// The value of attribute FiberLength. Null if not set. 
            /// </summary>
            public Quantity FiberLength
            {
                // Fiber length and needle length are independent lookups; nothing here relates
                // them or checks that the fiber fits the needle.
                get { Quantity value; if (TryGetValue<Quantity>("FiberLength", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute NeedleLength. Null if not set. 
            /// </summary>
            public Quantity NeedleLength
            {
                get { Quantity value; if (TryGetValue<Quantity>("NeedleLength", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute Gauge. Null if not set. 
            /// </summary>
            public String Gauge
            {
                get { String value; if (TryGetValue<String>("Gauge", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute FiberType. Null if not set. 
            /// </summary>
            public String FiberType
            {
                // The fiber type is returned as raw text from the model and is not validated here.
                get { String value; if (TryGetValue<String>("FiberType", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute NeedleOutDia. Null if not set. 
            /// </summary>
            public Quantity NeedleOutDia
            {
                get { Quantity value; if (TryGetValue<Quantity>("NeedleOutDia", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute PenDepthMax. Null if not set. 
            /// </summary>
            public Quantity PenDepthMax
            {
                get { Quantity value; if (TryGetValue<Quantity>("PenDepthMax", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute PenVelMax. Null if not set. 
            /// </summary>
            public Quantity PenVelMax
            {
                get { Quantity value; if (TryGetValue<Quantity>("PenVelMax", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute PenVelDef. Null if not set. 
            /// </summary>
            public Quantity PenVelDef
            {
                // PenVelDef is not checked against PenVelMax, so a default above the maximum would
                // pass through unchanged.
                get { Quantity value; if (TryGetValue<Quantity>("PenVelDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute PenForceMax. Null if not set. 
            /// </summary>
            public Quantity PenForceMax
            {
                get { Quantity value; if (TryGetValue<Quantity>("PenForceMax", out value)) return value; else return null; }
            }


        }

}
