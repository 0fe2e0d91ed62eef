namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
        /// <summary>
        /// Holds all information about the SyringeTypeGas5000Description Driver Object.
        /// </summary>
        [DriverModelObject(DriverModelObjectType.Module, "SyringeTypeGas5000Description")]
        public class SyringeTypeGas5000 : DynamicModule
        {
            /// <summary>
            /// Constructor 
            /// </summary>
            /// <remarks>
            ///   Not intended to be called.
            /// </remarks>
            internal SyringeTypeGas5000()
                : base()
            {
            }

            /// <summary>
            /// Returns type name as defined in the Driver Model.
            /// </summary>
            public static string TypeName
            {
                // This string must match the name given in the DriverModelObject attribute above,
                // since both identify the same driver model object and nothing here checks that
                // they agree.
                get { return "SyringeTypeGas5000Description"; }
            }
  
            /// <summary>
            /// Reads the DriverModelObject attribute by reflection on every access, without
            /// caching, so each call repeats the lookup.
            /// </summary>
            private static DriverModelObjectAttribute Metadata
            {
                // Indexing element zero assumes the attribute is present; removing it from the
                // class would make this throw IndexOutOfRangeException instead of returning null.
                get { return (DriverModelObjectAttribute)typeof(SyringeTypeGas5000).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]; }
            }

            /// <summary>
            /// The value of attribute IsImmutable as a nullable type. Null if not set.
            /// </summary>
            public Nullable<bool> IsImmutable
            {
                // Returns null rather than false when the attribute is missing, so callers can
                // tell an unset flag apart from one explicitly set to false.
                get { bool value; if(TryGetValue<bool>("IsImmutable", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute IsEmbeddedResource as a nullable type. Null if not set.
            /// </summary>
            public Nullable<bool> IsEmbeddedResource
            {
                // Like IsImmutable, a missing value stays null, and a plain bool conversion would
                // hide that case.
                get { bool value; if(TryGetValue<bool>("IsEmbeddedResource", out value)) return value; else return null; }
            }


            /// <summary>
            /// The value of attribute SyringeVolume. Null if not set. 
            /// </summary>
            public Quantity SyringeVolume
            {
                // Quantity is a reference type here, so a failed lookup is signalled by returning
                // null; callers must check for null before using the volume.
                get { Quantity value; if (TryGetValue<Quantity>("SyringeVolume", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute NeedleLength. Null if not set. 
            /// </summary>
            public Quantity NeedleLength
            {
                get { Quantity value; if (TryGetValue<Quantity>("NeedleLength", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute PointStyle. Null if not set. 
            /// </summary>
            public String PointStyle
            {
                // A null result means the attribute was not found, which is distinct from an empty
                // string stored in the model.
                get { String value; if (TryGetValue<String>("PointStyle", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute PlungerTip. Null if not set. 
            /// </summary>
            public String PlungerTip
            {
                get { String value; if (TryGetValue<String>("PlungerTip", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute ScaleLength. Null if not set. 
            /// </summary>
            public Quantity ScaleLength
            {
                get { Quantity value; if (TryGetValue<Quantity>("ScaleLength", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute Gauge. Null if not set. 
            /// </summary>
            public String Gauge
            {
                get { String value; if (TryGetValue<String>("Gauge", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute NeedleOutDia. Null if not set. 
            /// </summary>
            public Quantity NeedleOutDia
            {
                get { Quantity value; if (TryGetValue<Quantity>("NeedleOutDia", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute NeedleInnerDia. Null if not set. 
            /// </summary>
            public Quantity NeedleInnerDia
            {
                get { Quantity value; if (TryGetValue<Quantity>("NeedleInnerDia", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute PenDepthMax. Null if not set. 
            /// </summary>
            public Quantity PenDepthMax
            {
                // Penetration limits are read as stored and are not compared with NeedleLength or
                // each other here, so any consistency between them has to be enforced elsewhere.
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
                // The default and the maximum velocity are independent lookups; nothing here
                // ensures PenVelDef does not exceed PenVelMax.
                get { Quantity value; if (TryGetValue<Quantity>("PenVelDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute PenForceMax. Null if not set. 
            /// </summary>
            public Quantity PenForceMax
            {
                get { Quantity value; if (TryGetValue<Quantity>("PenForceMax", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute BottomSense as a nullable type. Null if not set.
            /// </summary>
            public Nullable<bool> BottomSense
            {
                // Null means the model does not state whether bottom sensing applies, which
                // callers should not treat as false without deciding so explicitly.
                get { bool value; if(TryGetValue<bool>("BottomSense", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute AspirateMax. Null if not set. 
            /// </summary>
            public Quantity AspirateMax
            {
                // Aspirate and dispense settings come in Max and Def pairs that are read
                // separately, so either one may be null while the other is set.
                get { Quantity value; if (TryGetValue<Quantity>("AspirateMax", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute AspirateDef. Null if not set. 
            /// </summary>
            public Quantity AspirateDef
            {
                get { Quantity value; if (TryGetValue<Quantity>("AspirateDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute AspirateAccDef. Null if not set. 
            /// </summary>
            public Quantity AspirateAccDef
            {
                get { Quantity value; if (TryGetValue<Quantity>("AspirateAccDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute AspirateDelayDef. Null if not set. 
            /// </summary>
            public Quantity AspirateDelayDef
            {
                // The attribute key is the literal string, so renaming the property does not
                // rename the key; both must stay in step with the driver model.
                get { Quantity value; if (TryGetValue<Quantity>("AspirateDelayDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute DispenseMax. Null if not set. 
            /// </summary>
            public Quantity DispenseMax
            {
                get { Quantity value; if (TryGetValue<Quantity>("DispenseMax", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute DispenseDef. Null if not set. 
            /// </summary>
            public Quantity DispenseDef
            {
                get { Quantity value; if (TryGetValue<Quantity>("DispenseDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute DispenseAccDef. Null if not set. 
            /// </summary>
            public Quantity DispenseAccDef
            {
                get { Quantity value; if (TryGetValue<Quantity>("DispenseAccDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute DispenseDelayDef. Null if not set. 
            /// </summary>
            public Quantity DispenseDelayDef
            {
                get { Quantity value; if (TryGetValue<Quantity>("DispenseDelayDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute FillStrokesAspMax. Null if not set. 
            /// </summary>
            public Quantity FillStrokesAspMax
            {
                // The fill stroke limits are Quantity values, whereas the stroke count below is
                // read as an integer.
                get { Quantity value; if (TryGetValue<Quantity>("FillStrokesAspMax", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute FillStrokesAspDef. Null if not set. 
            /// </summary>
            public Quantity FillStrokesAspDef
            {
                get { Quantity value; if (TryGetValue<Quantity>("FillStrokesAspDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute FillStrokesDispMax. Null if not set. 
            /// </summary>
            public Quantity FillStrokesDispMax
            {
                get { Quantity value; if (TryGetValue<Quantity>("FillStrokesDispMax", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute FillStrokesDispDef. Null if not set. 
            /// </summary>
            public Quantity FillStrokesDispDef
            {
                get { Quantity value; if (TryGetValue<Quantity>("FillStrokesDispDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute FillStrokesCountDef as a nullable type. Null if not set.
            /// </summary>
            public Nullable<int> FillStrokesCountDef
            {
                // Read as int and returned as a nullable int, so a missing count yields null
                // rather than zero.
                get { int value; if(TryGetValue<int>("FillStrokesCountDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute FillStrokesVolDef. Null if not set. 
            /// </summary>
            public Quantity FillStrokesVolDef
            {
                get { Quantity value; if (TryGetValue<Quantity>("FillStrokesVolDef", out value)) return value; else return null; }
            }

            /// <summary>
            /// The value of attribute GasInletPos. Null if not set. 
            /// </summary>
            public Quantity GasInletPos
            {
                // Like every other property here, the value is looked up again on each access and
                // is not cached on the object.
                get { Quantity value; if (TryGetValue<Quantity>("GasInletPos", out value)) return value; else return null; }
            }


        }

}
