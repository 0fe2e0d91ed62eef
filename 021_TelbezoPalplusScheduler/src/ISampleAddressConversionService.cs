namespace Telbezo.Palplus.Scheduler {
    using System.Collections.Generic;
    using Telbezo.Palplus.PalPlusApi;
    
    
    /// <summary>
    /// Converts and checks sample address strings against a named addressing schema. The same
    /// address may be valid under one schema and invalid under another.
    /// </summary>
    public interface ISampleAddressConversionService : IService {
        
        /// <summary>
        /// Eine Adresse in ein Sampleadress-Objekt konvertiert.
        /// </summary>
        ISampleAddress ConvertAddress(string addressSchema, string address);
        
        /// <summary>
        /// Testet, ob die uebergebene Adresse gueltig ist.
        /// </summary>
        bool IsValidAddress(string addressSchema, string address);
        
        /// <summary>
        /// Ermittelt die unterstuetzten Adressierungsschemata.
        /// </summary>
        IEnumerable<string> GetSupportedAddressingSchemas();
        
        /// <summary>
        /// Liefert die Beschreibung eines Adressierungsschemas.
        /// </summary>
        string GetAddressingSchemaDescription(string addressingSchema);
    }
}
