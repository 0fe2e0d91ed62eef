/*
 * Provides fixed string keys for status and activity messages. Each static property returns a
 * literal equal to its own name. Callers can therefore refer to a key by a checked member name
 * rather than by a typed string.
 */
namespace Telbezo.Palplus.Integration.Driver.Messages
{
    /// <summary>
    /// Because these are properties and not const fields, callers read the values at run time
    /// instead of having them copied into their own compiled code.
    /// </summary>
    public static class StatusMessageKeys
    {
        /// <summary>
        /// This key is distinct from FillingStrokes further down. The two are separate strings, and
        /// a lookup of one never matches the other.
        /// </summary>
        public static string ActivityMessage_FillingStrokes { get { return "ActivityMessage_FillingStrokes"; } }
        public static string AddInternalStandard { get { return "AddInternalStandard"; } }
        public static string AdsorbIntStd { get { return "AdsorbIntStd"; } }
        public static string AdsorbSample { get { return "AdsorbSample"; } }
        public static string ApplyPressure { get { return "ApplyPressure"; } }
        public static string AspirateAirGap { get { return "AspirateAirGap"; } }
        public static string AspirateIntStd { get { return "AspirateIntStd"; } }
        public static string AspirateSample { get { return "AspirateSample"; } }
        public static string AspirateSolvent { get { return "AspirateSolvent"; } }
        public static string CompensatePressure { get { return "CompensatePressure"; } }
        public static string ConditionFiber { get { return "ConditionFiber"; } }
        public static string ConditionFiberWaitForSync { get { return "ConditionFiberWaitForSync"; } }
        public static string ConditionITEX { get { return "ConditionITEX"; } }
        public static string CoolDownTrap { get { return "CoolDownTrap"; } }
        public static string DispenseSample { get { return "DispenseSample"; } }
        public static string Enrichment { get { return "Enrichment"; } }
        public static string EnrichmentInjection { get { return "EnrichmentInjection"; } }
        public static string ExtractSample { get { return "ExtractSample"; } }
        public static string FastInjection { get { return "FastInjection"; } }
        public static string FillingStrokes { get { return "FillingStrokes"; } }
        public static string HeatAgitator { get { return "HeatAgitator"; } }
        public static string HeatConditioningStation { get { return "HeatConditioningStation"; } }
        public static string HeatStirrer { get { return "HeatStirrer"; } }
        public static string HeatSyringe { get { return "HeatSyringe"; } }
        public static string HeatTrap { get { return "HeatTrap"; } }
        public static string Injected { get { return "Injected"; } }
        public static string Injection { get { return "Injection"; } }
        /// <summary>
        /// Message, Message2Values and Message3Values are three separate keys. Each one is its own
        /// literal.
        /// </summary>
        public static string Message { get { return "Message"; } }
        public static string Message2Values { get { return "Message2Values"; } }
        public static string Message3Values { get { return "Message3Values"; } }
        public static string MoveToHome { get { return "MoveToHome"; } }
        public static string MoveToInjector { get { return "MoveToInjector"; } }
        public static string MoveToIntStd { get { return "MoveToIntStd"; } }
        public static string MoveToSample { get { return "MoveToSample"; } }
        public static string MoveToSolvent { get { return "MoveToSolvent"; } }
        /// <summary>
        /// "None" is an ordinary key string like the rest, not a null or empty value.
        /// </summary>
        public static string None { get { return "None"; } }
        public static string PostWash { get { return "PostWash"; } }
        /// <summary>
        /// PostWash1 and PostWashStart are separate from PostWash, and PreWash1 and PreWashStart
        /// are separate from PreWash. Each returns its own literal.
        /// </summary>
        public static string PostWash1 { get { return "PostWash1"; } }
        public static string PostWashStart { get { return "PostWashStart"; } }
        public static string PreWash { get { return "PreWash"; } }
        public static string PreWash1 { get { return "PreWash1"; } }
        public static string PreWashStart { get { return "PreWashStart"; } }
        public static string ProgrammedInjection { get { return "ProgrammedInjection"; } }
        public static string PurgeVial { get { return "PurgeVial"; } }
        public static string ReadBarcode { get { return "ReadBarcode"; } }
        public static string ReleasePressure { get { return "ReleasePressure"; } }
        public static string RinseWithIntStd { get { return "RinseWithIntStd"; } }
        public static string RinseWithSample { get { return "RinseWithSample"; } }
        public static string SampleIncubation { get { return "SampleIncubation"; } }
        public static string SamplePreFill { get { return "SamplePreFill"; } }
        public static string SetStackTemperature { get { return "SetStackTemperature"; } }
        public static string SyringePurgeStart { get { return "SyringePurgeStart"; } }
        public static string SyringePurgeStop { get { return "SyringePurgeStop"; } }
        public static string TransportVial { get { return "TransportVial"; } }
        public static string TransportVialHome { get { return "TransportVialHome"; } }
        public static string VortexVial { get { return "VortexVial"; } }
        public static string WaitDelayBetweenInj { get { return "WaitDelayBetweenInj"; } }
        public static string WaitEnrichmentDelay { get { return "WaitEnrichmentDelay"; } }
        public static string WaitForSync { get { return "WaitForSync"; } }
        public static string Wash { get { return "Wash"; } }
        /// <summary>
        /// Wash1 is a separate key from Wash.
        /// </summary>
        public static string Wash1 { get { return "Wash1"; } }
        public static string WashFiber { get { return "WashFiber"; } }
    }
}
