namespace Telbezo.Palplus.Scheduler {
    using System;
    
    
    /// <summary>
    /// Describes where a sample is loaded from. SampleIndex carries meaning only when HasIndex is
    /// true, so callers check HasIndex before reading the index.
    /// </summary>
    public interface ISampleAddress {
        
        /// <summary>
        /// Eine Zeichenkette, die die Adresse des zu laden Samples beschreibt. Wenn die referenzierte
        /// Adresse ungültig ist, kann über den Aufruf der Methode
        /// ISampleAddressConversionService.IsValidAddress überprüft werden, dass die Adresse ungültig
        /// ist.
        /// </summary>
        string SampleAddress { get; }

        /// <summary>
        /// Über diese Eigenschaft erhält man, sofern vorhanden, den zum Sample gehörigen Index; diese
        /// Eigenschaft kann, je nach Adress-Schema, undefiniert sein. Als Faustformel gilt: nur dann
        /// ist diese Eigenschaft gesetzt, wenn die Eigenschaft HasIndex auf true gesetzt ist.
        /// </summary>
        int SampleIndex{ get; }
        
        /// <summary>
        /// true, wenn die Adresse eine Indizierung beinhaltet; ansonsten false.
        /// </summary>
        bool HasIndex { get; }
        
    }
}
