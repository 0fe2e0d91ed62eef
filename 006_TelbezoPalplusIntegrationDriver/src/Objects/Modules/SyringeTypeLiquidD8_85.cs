/*
 * Turns the stored configuration of one liquid syringe module type into typed, read-only
 * properties over DirectModule. Every getter calls the inherited TryGetValue with a fixed key and
 * type and returns the found value on success or null on failure. It keeps no copy, so each
 * property read performs a fresh lookup. The static TypeName reads the DriverModelObject attribute
 * on the class by reflection and returns its Name. The keys are identical to those of the D18_57
 * type; the gas type in this document adds GasInletPos on top of them.
 */
using System;

using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    /// <summary>
    /// This attribute is what Metadata retrieves at run time. It must remain on this class, or
    /// TypeName ends in an exception.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleTypeDesignator, "SyringeTypeLiquidD8_85Description")]
    public class SyringeTypeLiquidD8_85 : DirectModule
    {
        #region -- Constructors ---------------------------------------------------
        /// <summary>
        /// Restricted to the declaring assembly. With an empty body, nothing is initialized beyond
        /// what DirectModule does.
        /// </summary>
        internal SyringeTypeLiquidD8_85()
        {
        }
        #endregion

        #region -- Type information ---------------------------------------------
        /// <summary>
        /// Each call goes through Metadata and its reflection lookup again; no value is cached.
        /// </summary>
        public static string TypeName { get { return (Metadata.Name); } }
        /// <summary>
        /// Used only by TypeName, and has no setter.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // The search covers only attributes declared on SyringeTypeLiquidD8_85, because
                // inherit is false. Filtering by DriverModelObjectAttribute makes the as cast
                // succeed for any found element; if none exists, the [0] access throws
                // IndexOutOfRangeException.
                return (typeof(SyringeTypeLiquidD8_85).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        #endregion

        #region --- Device configuration ---
        /// <summary>
        /// Volume
        /// </summary>
            public Quantity SyringeVolume
            {
                // The template shared by all the getters below: an out variable, a TryGetValue
                // call with a key literal and type, then the value or null. Which entry is read
                // depends only on that literal, so keep it in step with the stored key names when
                // editing.
                get
                {
                    // Left unassigned on purpose, since C# obliges TryGetValue to write its out
                    // argument.
                    Quantity retVal;
                    if (TryGetValue<Quantity>("SyringeVolume", out retVal))
                    {
                        return (retVal);
                    }
                    // Any value left in retVal by a failed call is dropped. Returning null is
                    // allowed because Quantity is a reference type, and callers must check for it.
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
                    // An absent key and a failed lookup both give the caller null.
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
                    // Requested as string; how entries that do not match this type are treated is
                    // up to TryGetValue.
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
                    // The string is returned without inspecting its content.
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
                    // The Quantity is passed through without conversion or bounds checks.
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
                    // Stored and returned as text, so numeric comparisons need the caller to parse
                    // it.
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
                    // Looked up independently of NeedleInnerDia, with no check on how the two
                    // diameters relate.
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
                    // May be null while NeedleOutDia is set, or the reverse.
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
                    // The maxima for depth, velocity and force are reported only; no limiting
                    // happens here.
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
                    // Independent of PenVelMax, so a default above the maximum would not be caught
                    // in this class.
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
                    // Returned as found, or null if the lookup fails, like the other maxima.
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
                // Boolean? carries three outcomes: true, false, or null when no value could be
                // read.
                get
                {
                    Boolean retVal;
                    // The call asks for a plain Boolean; the result is wrapped only when returned.
                    if (TryGetValue<Boolean>("BottomSense", out retVal))
                    {
                        return (retVal);
                    }
                    // Returning null rather than retVal keeps an unreadable flag from looking like
                    // false.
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
                    // No rule here keeps AspirateDef at or below AspirateMax; both are returned as
                    // stored.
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
                    // A plain Quantity, returned without any unit conversion.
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
                    // The dispense keys correspond to the aspirate keys and share the same
                    // null-on-failure rule.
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
                    // Maximum and default filling-stroke volumes are read one key at a time, and
                    // nothing compares them.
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
                    // The nullable int separates a count that could not be read from a count of 0.
                    if (TryGetValue<Int32>("FillStrokesCountDef", out retVal))
                    {
                        // The plain Int32 from the lookup converts implicitly to Int32? on return.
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
                    // The final key of this type; the GasInletPos key found on the gas syringe
                    // type does not appear here.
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
