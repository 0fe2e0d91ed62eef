using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Objects.Modules
{
    /// <summary>
    /// PAL syringe liquid manager:liquid managers/syringes/liquids/D7_57 type specification.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "SyringeTypeLiquidD7_57Description")]
    public class SyringeTypeLiquidD7_57 : Implementation.Direct.DirectModule
    {
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create this type with
        /// new. Every property below looks up a stored setting under its own name through nameof,
        /// so renaming a property also changes the key it reads. When a setting is absent, the
        /// property returns null. That includes BottomSense and FillStrokesCountDef, which return
        /// null rather than false or zero.
        /// </summary>
        internal SyringeTypeLiquidD7_57()
        {
        }

        /// <summary>
        /// TypeName comes from the DriverModelObject attribute on this class, not from the C# class
        /// name, so renaming the class leaves it unchanged. Nothing is cached: each read repeats
        /// the reflection lookup in Metadata.
        /// </summary>
        public static string TypeName => Metadata.Name;

        /// <summary>
        /// The attribute must stay on this class. Without it, GetCustomAttributes returns an empty
        /// array and indexing it at zero throws. Passing false means only an attribute declared
        /// directly on this class counts, not one on DirectModule. typeof names this class
        /// explicitly, so a copy made for another syringe type must change it, or it will report
        /// D7_57's metadata.
        /// </summary>
        private static DriverModelObjectAttribute Metadata => typeof(SyringeTypeLiquidD7_57).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

        /// <summary>
        /// Syringe volume
        /// </summary>
        public Quantity SyringeVolume { get { return TryGetValue(nameof(SyringeVolume), out Quantity val) ? val : null; } }
        /// <summary>
        /// Needle length
        /// </summary>
        public Quantity NeedleLength { get { return TryGetValue(nameof(NeedleLength), out Quantity val) ? val : null; } }
        /// <summary>
        /// Point style
        /// </summary>
        public string PointStyle { get { return TryGetValue(nameof(PointStyle), out string val) ? val : null; } }
        /// <summary>
        /// Plunger tip
        /// </summary>
        public string PlungerTip { get { return TryGetValue(nameof(PlungerTip), out string val) ? val : null; } }
        /// <summary>
        /// Location of solid line scale
        /// </summary>
        public Quantity ScaleLength { get { return TryGetValue(nameof(ScaleLength), out Quantity val) ? val : null; } }
        /// <summary>
        /// Needle gauge preset.
        /// </summary>
        public string Gauge { get { return TryGetValue(nameof(Gauge), out string val) ? val : null; } }
        /// <summary>
        /// Needle outside diamete
        /// </summary>
        public Quantity NeedleOutDia { get { return TryGetValue(nameof(NeedleOutDia), out Quantity val) ? val : null; } }
        /// <summary>
        /// Needle inner diamete
        /// </summary>
        public Quantity NeedleInnerDia { get { return TryGetValue(nameof(NeedleInnerDia), out Quantity val) ? val : null; } }
        /// <summary>
        /// Maximum penetration depth of needle tip below surface.
        /// </summary>
        public Quantity PenDepthMax { get { return TryGetValue(nameof(PenDepthMax), out Quantity val) ? val : null; } }
        /// <summary>
        /// Maximum penetration velocity
        /// </summary>
        public Quantity PenVelMax { get { return TryGetValue(nameof(PenVelMax), out Quantity val) ? val : null; } }
        /// <summary>
        /// Recommended penetration velocity 
        /// </summary>
        public Quantity PenVelDef { get { return TryGetValue(nameof(PenVelDef), out Quantity val) ? val : null; } }
        /// <summary>
        /// Maximum penetration force
        /// </summary>
        public Quantity PenForceMax { get { return TryGetValue(nameof(PenForceMax), out Quantity val) ? val : null; } }
        /// <summary>
        /// if true, during pen. the plunger drop after defined distance from min. position (0mm); only used in Sheduled Aspirate/Dispense route mode.
        /// </summary>
        public bool? BottomSense { get { return TryGetValue(nameof(BottomSense), out bool val) ? (bool?)val : null; } }
        /// <summary>
        /// Maximum aspirate volume
        /// </summary>
        public Quantity AspirateMax { get { return TryGetValue(nameof(AspirateMax), out Quantity val) ? val : null; } }
        /// <summary>
        /// Recommended aspirate velocity
        /// </summary>
        public Quantity AspirateDef { get { return TryGetValue(nameof(AspirateDef), out Quantity val) ? val : null; } }
        /// <summary>
        /// Recommended plunger aspirate acceleration
        /// </summary>
        public Quantity AspirateAccDef { get { return TryGetValue(nameof(AspirateAccDef), out Quantity val) ? val : null; } }
        /// <summary>
        /// Recommended post aspirate delay
        /// </summary>
        public Quantity AspirateDelayDef { get { return TryGetValue(nameof(AspirateDelayDef), out Quantity val) ? val : null; } }
        /// <summary>
        /// Maximum dispense volume
        /// </summary>
        public Quantity DispenseMax { get { return TryGetValue(nameof(DispenseMax), out Quantity val) ? val : null; } }
        /// <summary>
        /// Recommended dispense  velocity
        /// </summary>
        public Quantity DispenseDef { get { return TryGetValue(nameof(DispenseDef), out Quantity val) ? val : null; } }
        /// <summary>
        /// Recommended plunger dispense acceleration
        /// </summary>
        public Quantity DispenseAccDef { get { return TryGetValue(nameof(DispenseAccDef), out Quantity val) ? val : null; } }
        /// <summary>
        /// Recommended post dispense delay
        /// </summary>
        public Quantity DispenseDelayDef { get { return TryGetValue(nameof(DispenseDelayDef), out Quantity val) ? val : null; } }
        /// <summary>
        /// Maximum prefill rinse aspirate volume
        /// </summary>
        public Quantity FillStrokesAspMax { get { return TryGetValue(nameof(FillStrokesAspMax), out Quantity val) ? val : null; } }
        /// <summary>
        /// Recommended prefill rinse aspirate velocity
        /// </summary>
        public Quantity FillStrokesAspDef { get { return TryGetValue(nameof(FillStrokesAspDef), out Quantity val) ? val : null; } }
        /// <summary>
        /// Maximum prefill rinse dispense volume
        /// </summary>
        public Quantity FillStrokesDispMax { get { return TryGetValue(nameof(FillStrokesDispMax), out Quantity val) ? val : null; } }
        /// <summary>
        /// Recommended prefill rinse dispense velocity
        /// </summary>
        public Quantity FillStrokesDispDef { get { return TryGetValue(nameof(FillStrokesDispDef), out Quantity val) ? val : null; } }
        /// <summary>
        /// default non zero plunger fillstrokes#
        /// </summary>
        public int? FillStrokesCountDef { get { return TryGetValue(nameof(FillStrokesCountDef), out int val) ? (int?)val : null; } }
        /// <summary>
        /// default plunger fillstrokes volume
        /// </summary>
        public Quantity FillStrokesVolDef { get { return TryGetValue(nameof(FillStrokesVolDef), out Quantity val) ? val : null; } }
    }
}
