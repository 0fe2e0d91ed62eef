/*
 * Presents the stored configuration of one syringe module type as typed, read-only properties
 * built on DirectModule. Every getter passes a fixed string key and a target type to the inherited
 * TryGetValue. It returns the value when that call reports success and null when it does not, and
 * keeps nothing between calls, so each read reflects whatever TryGetValue finds at that moment.
 * The static TypeName needs no instance: it reads the DriverModelObject attribute declared on the
 * class through reflection and returns its Name. Its key set matches the two liquid syringe types
 * in this document, plus one extra key, GasInletPos.
 */
using System;

using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    /// <summary>
    /// Metadata finds this attribute again by reflection at run time, so it must stay declared
    /// directly on this class. Removing it leaves an empty attribute array, and TypeName then
    /// throws.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleTypeDesignator, "SyringeTypeGas1000Description")]
    public class SyringeTypeGas1000 : DirectModule
    {
        #region -- Constructors ---------------------------------------------------
        /// <summary>
        /// Internal, so only code in this assembly can create instances. The empty body adds no
        /// state, and every value the properties return comes through the inherited TryGetValue.
        /// </summary>
        internal SyringeTypeGas1000()
        {
        }
        #endregion

        #region -- Type information ---------------------------------------------
        /// <summary>
        /// Reads Name from the attribute on each call. Nothing is cached, so every access repeats
        /// the reflection lookup done by Metadata.
        /// </summary>
        public static string TypeName { get { return (Metadata.Name); } }
        /// <summary>
        /// Private helper that exists only for TypeName; it has no setter and no backing field.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // With inherit set to false, only attributes written on this class count, not any
                // on DirectModule. The type filter means any element found is a
                // DriverModelObjectAttribute, so the as cast does not produce null here. An empty
                // array makes the [0] index throw IndexOutOfRangeException instead.
                return (typeof(SyringeTypeGas1000).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        #endregion

        #region --- Device configuration ---
        /// <summary>
        /// Volume
        /// </summary>
            public Quantity SyringeVolume
            {
                // The pattern every getter below repeats: ask TryGetValue for one key and one
                // type, pass the result through on success, and return null on failure. The string
                // literal, not the property name, picks the entry. Renaming a property leaves the
                // lookup unchanged, while editing a literal changes what is read.
                get
                {
                    // No initializer is needed, because C# requires TryGetValue to assign its out
                    // argument before returning, whatever the outcome.
                    Quantity retVal;
                    if (TryGetValue<Quantity>("SyringeVolume", out retVal))
                    {
                        return (retVal);
                    }
                    // Whatever TryGetValue put in retVal on failure is discarded. Returning null
                    // compiles only because Quantity is a reference type, and callers must test
                    // for null before using the result.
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
                    // Same lookup as SyringeVolume with the key "NeedleLength"; to the caller, a
                    // missing entry and a failed lookup look identical.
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
                    // Asked for string rather than Quantity. If the stored entry does not suit the
                    // requested type, the outcome is up to TryGetValue; this getter only acts on
                    // its true or false result.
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
                    // A text value like PointStyle; no parsing or validation of its content
                    // happens here.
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
                    // Returned as the Quantity found, with no conversion or range check applied in
                    // this class.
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
                    // Gauge is read as plain text, not as a Quantity, so any numeric use of it
                    // needs the caller to parse it first.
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
                    // Outer and inner needle diameters come from separate keys and are read
                    // independently. Nothing here checks that the inner value is smaller than the
                    // outer one.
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
                    // Independent of NeedleOutDia, so either can be null while the other has a
                    // value.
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
                    // This maximum, like PenVelMax and PenForceMax, is only reported; this class
                    // applies no limit with it.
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
                    // Default and maximum velocity are separate lookups, and nothing here ensures
                    // PenVelDef does not exceed PenVelMax.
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
                // Boolean? gives three states: true, false, and null for a value TryGetValue could
                // not supply.
                get
                {
                    Boolean retVal;
                    // The lookup itself is typed as plain Boolean; the nullable wrapper is applied
                    // only on return.
                    if (TryGetValue<Boolean>("BottomSense", out retVal))
                    {
                        return (retVal);
                    }
                    // Returning null instead of the failed out value keeps a missing flag from
                    // reading as false.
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
                    // Aspirate maximum and default are separate keys with no cross-check, so an
                    // AspirateDef above AspirateMax passes through unchanged.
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
                    // Acceleration and delay defaults are plain Quantity values, and this getter
                    // applies no unit conversion.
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
                    // The dispense keys mirror the aspirate ones one for one and follow the same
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
                    // Filling-stroke keys come as maximum and default pairs for aspirate and
                    // dispense. Each is read on its own, with no comparison between the pair.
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
                    // Int32? lets a missing count be told apart from a stored count of 0, while
                    // the lookup itself requests a plain Int32.
                    if (TryGetValue<Int32>("FillStrokesCountDef", out retVal))
                    {
                        // The implicit conversion from Int32 to Int32? wraps the stored count.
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
                    if (TryGetValue<Quantity>("FillStrokesVolDef", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        /// <summary>
        /// Inlet position on syringe in ml
        /// </summary>
            public Quantity GasInletPos
            {
                get
                {
                    Quantity retVal;
                    // GasInletPos is the one key this type has beyond the liquid syringe types in
                    // this document. Whatever Quantity is stored comes back as is; the getter
                    // performs no conversion to the unit named in its summary.
                    if (TryGetValue<Quantity>("GasInletPos", out retVal))
                    {
                        return (retVal);
                    }
                    return (null);
                }
            }
        #endregion
    }
}
