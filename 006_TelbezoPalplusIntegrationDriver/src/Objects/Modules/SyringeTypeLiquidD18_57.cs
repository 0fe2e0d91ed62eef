/*
 * Exposes the configuration of one liquid syringe module type as typed, read-only properties on
 * DirectModule. Each getter passes one literal key and a target type to the inherited TryGetValue,
 * hands back the value when the call succeeds, and returns null otherwise. No field stores
 * anything, so repeated reads query again each time. TypeName is static and comes from the Name of
 * the DriverModelObject attribute fetched by reflection. The key set here is the same as the D8_85
 * type's and the gas type's, except that GasInletPos is absent.
 */
using System;

using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    /// <summary>
    /// Metadata relies on this attribute sitting on this exact class. Without it the reflection
    /// lookup returns no elements and TypeName throws.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleTypeDesignator, "SyringeTypeLiquidD18_57Description")]
    public class SyringeTypeLiquidD18_57 : DirectModule
    {
        #region -- Constructors ---------------------------------------------------
        /// <summary>
        /// Only code inside this assembly can call this constructor. It sets nothing itself, so any
        /// state lives in DirectModule.
        /// </summary>
        internal SyringeTypeLiquidD18_57()
        {
        }
        #endregion

        #region -- Type information ---------------------------------------------
        /// <summary>
        /// Static, so it works without an instance. It calls Metadata on every access, repeating
        /// the reflection work each time because no result is kept.
        /// </summary>
        public static string TypeName { get { return (Metadata.Name); } }
        /// <summary>
        /// A read-only private accessor whose only caller in this class is TypeName.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Passing false for inherit limits the search to attributes declared on
                // SyringeTypeLiquidD18_57 itself. Because of the type filter, a found element
                // always casts successfully; when none is found, indexing [0] throws
                // IndexOutOfRangeException rather than returning null.
                return (typeof(SyringeTypeLiquidD18_57).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        #endregion

        #region --- Device configuration ---
        /// <summary>
        /// Volume
        /// </summary>
            public Quantity SyringeVolume
            {
                // Every property in this class follows this shape: declare an out variable, call
                // TryGetValue with a key literal, and return the value or null. The literal alone
                // selects the stored entry, so changing it changes what the property reports even
                // though the property name stays the same.
                get
                {
                    // An out argument must be assigned by the called method, so retVal needs no
                    // starting value.
                    Quantity retVal;
                    if (TryGetValue<Quantity>("SyringeVolume", out retVal))
                    {
                        return (retVal);
                    }
                    // The out value from a failed lookup is ignored. Null is a valid return
                    // because Quantity is a reference type, so callers have to handle it.
                    return (null);
                }
            }
        /// <summary>
        /// Needle length
        /// </summary>
            public Quantity NeedleLength
            {
                get
                {
                    Quantity retVal;
                    // A needle length that TryGetValue cannot supply reaches the caller as null,
                    // the same as an absent key.
                    if (TryGetValue<Quantity>("NeedleLength", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// PointStyle
        /// </summary>
            public string PointStyle
            {
                get
                {
                    string retVal;
                    // Requested as string; whether a stored entry of another kind can satisfy this
                    // request is decided inside TryGetValue, not here.
                    if (TryGetValue<string>("PointStyle", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// PlungerTip
        /// </summary>
            public string PlungerTip
            {
                get
                {
                    string retVal;
                    // The text is passed through without checks on its content.
                    if (TryGetValue<string>("PlungerTip", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Scale length
        /// </summary>
            public Quantity ScaleLength
            {
                get
                {
                    Quantity retVal;
                    // The Quantity is returned exactly as obtained, with no range or unit checks
                    // in this class.
                    if (TryGetValue<Quantity>("ScaleLength", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Gauge
        /// </summary>
            public string Gauge
            {
                get
                {
                    string retVal;
                    // Kept as text rather than a Quantity, so comparing gauges numerically needs
                    // parsing by the caller.
                    if (TryGetValue<string>("Gauge", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Needle outer diameter
        /// </summary>
            public Quantity NeedleOutDia
            {
                get
                {
                    Quantity retVal;
                    // Read separately from NeedleInnerDia, and no relation between the two
                    // diameters is enforced here.
                    if (TryGetValue<Quantity>("NeedleOutDia", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Needle inner diameter
        /// </summary>
            public Quantity NeedleInnerDia
            {
                get
                {
                    Quantity retVal;
                    // Can be null even when NeedleOutDia has a value, since the two lookups are
                    // independent.
                    if (TryGetValue<Quantity>("NeedleInnerDia", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Penetration depth maximum
        /// </summary>
            public Quantity PenDepthMax
            {
                get
                {
                    Quantity retVal;
                    // The penetration maxima (depth, velocity, force) are only exposed; this class
                    // does not apply them as limits.
                    if (TryGetValue<Quantity>("PenDepthMax", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Penetration velocity maximum
        /// </summary>
            public Quantity PenVelMax
            {
                get
                {
                    Quantity retVal;
                    if (TryGetValue<Quantity>("PenVelMax", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Penetration velocity default
        /// </summary>
            public Quantity PenVelDef
            {
                get
                {
                    Quantity retVal;
                    // No check ties this default to PenVelMax; a default larger than the maximum
                    // would be returned unchanged.
                    if (TryGetValue<Quantity>("PenVelDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Penetration force maximum
        /// </summary>
            public Quantity PenForceMax
            {
                get
                {
                    Quantity retVal;
                    // Like the other maxima, returned as found, or null when the lookup fails.
                    if (TryGetValue<Quantity>("PenForceMax", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Volume sensing at tip possible
        /// </summary>
            public Boolean? BottomSense
            {
                // The nullable result separates three cases: true, false, and a flag that could
                // not be read.
                get
                {
                    Boolean retVal;
                    // TryGetValue is asked for a plain Boolean; the wrapping into Boolean? happens
                    // at the return.
                    if (TryGetValue<Boolean>("BottomSense", out retVal))
                    {
                        return (retVal);
                    }
                    // Null here, instead of the default value left in retVal, stops a missing flag
                    // from being read as false.
                    return (null);
                }
            }
        /// <summary>
        /// Aspirate volume maximum
        /// </summary>
            public Quantity AspirateMax
            {
                get
                {
                    Quantity retVal;
                    // AspirateMax and AspirateDef are separate keys, and nothing here requires the
                    // default to stay within the maximum.
                    if (TryGetValue<Quantity>("AspirateMax", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Aspirate volume default
        /// </summary>
            public Quantity AspirateDef
            {
                get
                {
                    Quantity retVal;
                    if (TryGetValue<Quantity>("AspirateDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Aspirate acceleration default
        /// </summary>
            public Quantity AspirateAccDef
            {
                get
                {
                    Quantity retVal;
                    // This default is returned as a plain Quantity with no conversion applied.
                    if (TryGetValue<Quantity>("AspirateAccDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Aspirate delay default
        /// </summary>
            public Quantity AspirateDelayDef
            {
                get
                {
                    Quantity retVal;
                    if (TryGetValue<Quantity>("AspirateDelayDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Dispense volume maximum
        /// </summary>
            public Quantity DispenseMax
            {
                get
                {
                    Quantity retVal;
                    // The dispense keys pair up with the aspirate ones and use the same
                    // null-on-failure handling.
                    if (TryGetValue<Quantity>("DispenseMax", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Dispense volume default
        /// </summary>
            public Quantity DispenseDef
            {
                get
                {
                    Quantity retVal;
                    if (TryGetValue<Quantity>("DispenseDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Dispense acceleration default
        /// </summary>
            public Quantity DispenseAccDef
            {
                get
                {
                    Quantity retVal;
                    if (TryGetValue<Quantity>("DispenseAccDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Dispense delay default
        /// </summary>
            public Quantity DispenseDelayDef
            {
                get
                {
                    Quantity retVal;
                    if (TryGetValue<Quantity>("DispenseDelayDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Filling strokes aspirate volume maximum
        /// </summary>
            public Quantity FillStrokesAspMax
            {
                get
                {
                    Quantity retVal;
                    // Filling-stroke values come in maximum and default pairs for each direction,
                    // each read independently with no cross-check.
                    if (TryGetValue<Quantity>("FillStrokesAspMax", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Filling strokes aspirate volume default
        /// </summary>
            public Quantity FillStrokesAspDef
            {
                get
                {
                    Quantity retVal;
                    if (TryGetValue<Quantity>("FillStrokesAspDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Filling strokes dispense volume maximum
        /// </summary>
            public Quantity FillStrokesDispMax
            {
                get
                {
                    Quantity retVal;
                    if (TryGetValue<Quantity>("FillStrokesDispMax", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Filling strokes dispense volume default
        /// </summary>
            public Quantity FillStrokesDispDef
            {
                get
                {
                    Quantity retVal;
                    if (TryGetValue<Quantity>("FillStrokesDispDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Filling strokes count default
        /// </summary>
            public Int32? FillStrokesCountDef
            {
                get
                {
                    Int32 retVal;
                    // Int32? allows callers to distinguish an unavailable count from a stored
                    // count of 0.
                    if (TryGetValue<Int32>("FillStrokesCountDef", out retVal))
                    {
                        // The int from the lookup is implicitly wrapped into Int32? here.
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Filling strokes volume default
        /// </summary>
            public Quantity FillStrokesVolDef
            {
                get
                {
                    Quantity retVal;
                    // The last key of this type; unlike the gas syringe type, no GasInletPos
                    // follows.
                    if (TryGetValue<Quantity>("FillStrokesVolDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        #endregion
    }
}
