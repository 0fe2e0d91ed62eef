#pragma warning disable 1591

namespace Telbezo.Palplus.Integration.Driver.Modules {
    
    
    /// <summary>
    /// Marks the class as a module-type driver object named "RackRectangleDescription". This string
    /// must match TypeName below, because the two are kept as separate literals and nothing checks
    /// that they agree.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(global::Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.ModuleType, "RackRectangleDescription")]
    public class RackRectangle : global::Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, global::Telbezo.Palplus.Integration.Driver.Modules.IRack {
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create instances. Code
        /// outside must get them from that assembly rather than constructing them.
        /// </summary>
        internal RackRectangle() {
        }
        
        /// <summary>
        /// Returns the same literal as the attribute argument, so callers can get the type name
        /// without reflection.
        /// </summary>
        public static string TypeName {
            get {
                return "RackRectangleDescription";
            }
        }

        private static global::Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata {
            get {
                // Reads the class's own DriverModelObjectAttribute by reflection, skipping
                // inherited attributes, and takes the first element. This works only while the
                // attribute stays on the class; without it the array is empty and indexing it
                // throws.
                return (global::Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute)(typeof(global::Telbezo.Palplus.Integration.Driver.Modules.RackRectangle).GetCustomAttributes(typeof(global::Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0]);
            }
        }
   
        
        /// <summary>
        /// Every getter in this class follows the same pattern. The key string must equal the
        /// stored name exactly, since a misspelled key just yields null instead of an error.
        /// </summary>
        public System.Nullable<int> MaxIndex {
            get {
                int value = default(int);
                if (this.TryGetValue("MaxIndex", out value)) {
                        return value;
                }
                
                // Returning a null Nullable<int> rather than the local value keeps "not set" apart
                // from a stored 0. Without this, an absent MaxIndex would look like index 0.
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// Reference-typed values return plain null when absent, so strings and references need
        /// null checks before use.
        /// </summary>
        public string Description {
            get {
                string value = default(string);
                if (this.TryGetValue("Description", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        public string TrayType {
            get {
                string value = default(string);
                if (this.TryGetValue("TrayType", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        public string TrayVialTypeName {
            get {
                string value = default(string);
                if (this.TryGetValue("TrayVialTypeName", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        public string TrayContainerName {
            get {
                string value = default(string);
                if (this.TryGetValue("TrayContainerName", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        /// <summary>
        /// Holds a module reference instead of the name string that TrayContainerName holds. A
        /// module can carry either one, both or neither, since each is looked up on its own.
        /// </summary>
        public global::Telbezo.Palplus.Integration.Driver.IModuleReference TrayContainerReference {
            get {
                global::Telbezo.Palplus.Integration.Driver.IModuleReference value = default(global::Telbezo.Palplus.Integration.Driver.IModuleReference);
                if (this.TryGetValue("TrayContainerReference", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        public global::Telbezo.Palplus.Integration.Driver.IModuleReference TrayVialTypeReference {
            get {
                global::Telbezo.Palplus.Integration.Driver.IModuleReference value = default(global::Telbezo.Palplus.Integration.Driver.IModuleReference);
                if (this.TryGetValue("TrayVialTypeReference", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        /// <summary>
        /// Count, SlotIndex and MaxIndex are separate nullable lookups. Any of them can be missing
        /// while the others are present.
        /// </summary>
        public System.Nullable<int> Count {
            get {
                int value = default(int);
                if (this.TryGetValue("Count", out value)) {
                        return value;
                }
                
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// Pairs with SlotName below. Both are read independently, so an index can exist without a
        /// name and the reverse.
        /// </summary>
        public System.Nullable<int> SlotIndex {
            get {
                int value = default(int);
                if (this.TryGetValue("SlotIndex", out value)) {
                        return value;
                }
                
                return default(System.Nullable<int>);
            }
        }
        
        public string SlotName {
            get {
                string value = default(string);
                if (this.TryGetValue("SlotName", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        /// <summary>
        /// Identifies the rack's type as a module reference. This property is specific to racks;
        /// the well plate's counterpart is WellPlateType.
        /// </summary>
        public global::Telbezo.Palplus.Integration.Driver.IModuleReference RackType {
            get {
                global::Telbezo.Palplus.Integration.Driver.IModuleReference value = default(global::Telbezo.Palplus.Integration.Driver.IModuleReference);
                if (this.TryGetValue("RackType", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        public global::Telbezo.Palplus.Integration.Driver.IModuleReference VialType {
            get {
                global::Telbezo.Palplus.Integration.Driver.IModuleReference value = default(global::Telbezo.Palplus.Integration.Driver.IModuleReference);
                if (this.TryGetValue("VialType", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        /// <summary>
        /// Converts the numeric CapType into the enum by formatting the number as text and parsing
        /// it back. For example, CapType 2 becomes "2" and parses to NonMagneticCap. If CapType is
        /// null, ToString gives an empty string and Enum.Parse throws, so check CapType.HasValue
        /// first. A number with no named member, such as 5, still parses and gives an unnamed enum
        /// value.
        /// </summary>
        public global::Telbezo.Palplus.Integration.Driver.Modules.RackRectangle.CapTypeOptions CapType_Enum {
            get {
                return ((global::Telbezo.Palplus.Integration.Driver.Modules.RackRectangle.CapTypeOptions)(System.Enum.Parse(typeof(global::Telbezo.Palplus.Integration.Driver.Modules.RackRectangle.CapTypeOptions), this.CapType.ToString())));
            }
        }
        
        /// <summary>
        /// This raw integer feeds CapType_Enum above. Stored values are meaningful only if they
        /// match the explicit numbers in CapTypeOptions.
        /// </summary>
        public System.Nullable<int> CapType {
            get {
                int value = default(int);
                if (this.TryGetValue("CapType", out value)) {
                        return value;
                }
                
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// The explicit values 0, 1 and 2 matter because CapType_Enum maps by number. Renumbering
        /// them would change how existing stored CapType values are read.
        /// </summary>
        public enum CapTypeOptions {
            
            NoCap = 0,
            
            MagnetCap = 1,
            
            NonMagneticCap = 2,
        }
    }
    
    
    /// <summary>
    /// Registers the well plate under its own module type name, "WellPlateRectangleDescription". As
    /// with the rack, the attribute argument and TypeName must be kept in step by hand.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute(global::Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.ModuleType, "WellPlateRectangleDescription")]
    public class WellPlateRectangle : global::Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule, global::Telbezo.Palplus.Integration.Driver.Modules.IWellPlate {
        
        /// <summary>
        /// Instances can only be made inside this assembly, the same as RackRectangle.
        /// </summary>
        internal WellPlateRectangle() {
        }
        
        /// <summary>
        /// Matches the attribute argument above and is a duplicate literal, not read from the
        /// attribute.
        /// </summary>
        public static string TypeName {
            get {
                return "WellPlateRectangleDescription";
            }
        }

        /// <summary>
        /// Uses the same reflection lookup as the rack's Metadata, but on WellPlateRectangle. It
        /// depends on this class keeping its own attribute.
        /// </summary>
        private static global::Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata {
            get {
                return (global::Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute)(typeof(global::Telbezo.Palplus.Integration.Driver.Modules.WellPlateRectangle).GetCustomAttributes(typeof(global::Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0]);
            }
        }
   
        
        /// <summary>
        /// The well plate repeats the rack's shared lookups (MaxIndex, Description, the tray
        /// fields, Count, SlotIndex and SlotName) with identical keys. Changing a key in one class
        /// does not change it in the other.
        /// </summary>
        public System.Nullable<int> MaxIndex {
            get {
                int value = default(int);
                if (this.TryGetValue("MaxIndex", out value)) {
                        return value;
                }
                
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// MaxVolume is a Quantity object rather than a bare number. An absent value comes back as
        /// null, not as a zero quantity.
        /// </summary>
        public global::Telbezo.Palplus.Integration.Driver.Entities.Quantity MaxVolume {
            get {
                global::Telbezo.Palplus.Integration.Driver.Entities.Quantity value = default(global::Telbezo.Palplus.Integration.Driver.Entities.Quantity);
                if (this.TryGetValue("MaxVolume", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        /// <summary>
        /// Returns the wipe-off offset as a vector, or null when none is stored. Read it together
        /// with CanWipeOff, because the two values are looked up separately and may disagree.
        /// </summary>
        public global::Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector WipeOffOffset {
            get {
                global::Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector value = default(global::Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector);
                if (this.TryGetValue("WipeOffOffset", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        /// <summary>
        /// The nullable bool has three states: true, false, or null when the key is absent.
        /// </summary>
        public System.Nullable<bool> CanWipeOff {
            get {
                bool value = default(bool);
                if (this.TryGetValue("CanWipeOff", out value)) {
                        return value;
                }
                
                // Returning null here, instead of the local false, lets callers tell "not
                // specified" apart from "cannot wipe off".
                return default(System.Nullable<bool>);
            }
        }
        
        public string Description {
            get {
                string value = default(string);
                if (this.TryGetValue("Description", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        public string TrayType {
            get {
                string value = default(string);
                if (this.TryGetValue("TrayType", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        public string TrayVialTypeName {
            get {
                string value = default(string);
                if (this.TryGetValue("TrayVialTypeName", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        public string TrayContainerName {
            get {
                string value = default(string);
                if (this.TryGetValue("TrayContainerName", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        /// <summary>
        /// Holds the tray container as a module reference, alongside the TrayContainerName string
        /// above. The two are looked up independently.
        /// </summary>
        public global::Telbezo.Palplus.Integration.Driver.IModuleReference TrayContainerReference {
            get {
                global::Telbezo.Palplus.Integration.Driver.IModuleReference value = default(global::Telbezo.Palplus.Integration.Driver.IModuleReference);
                if (this.TryGetValue("TrayContainerReference", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        public global::Telbezo.Palplus.Integration.Driver.IModuleReference TrayVialTypeReference {
            get {
                global::Telbezo.Palplus.Integration.Driver.IModuleReference value = default(global::Telbezo.Palplus.Integration.Driver.IModuleReference);
                if (this.TryGetValue("TrayVialTypeReference", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        public System.Nullable<int> Count {
            get {
                int value = default(int);
                if (this.TryGetValue("Count", out value)) {
                        return value;
                }
                
                return default(System.Nullable<int>);
            }
        }
        
        /// <summary>
        /// Reads the slot position. Absence gives null, not 0, so slot 0 stays distinct from "no
        /// slot".
        /// </summary>
        public System.Nullable<int> SlotIndex {
            get {
                int value = default(int);
                if (this.TryGetValue("SlotIndex", out value)) {
                        return value;
                }
                
                return default(System.Nullable<int>);
            }
        }
        
        public string SlotName {
            get {
                string value = default(string);
                if (this.TryGetValue("SlotName", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        /// <summary>
        /// This is the well plate's counterpart to the rack's RackType. It is read under its own
        /// key, "WellPlateType".
        /// </summary>
        public global::Telbezo.Palplus.Integration.Driver.IModuleReference WellPlateType {
            get {
                global::Telbezo.Palplus.Integration.Driver.IModuleReference value = default(global::Telbezo.Palplus.Integration.Driver.IModuleReference);
                if (this.TryGetValue("WellPlateType", out value)) {
                        return value;
                }
                
                return null;
            }
        }
        
        /// <summary>
        /// HasFoil has three states like CanWipeOff. Null means the key was not found, which
        /// differs from a plate stored as having no foil.
        /// </summary>
        public System.Nullable<bool> HasFoil {
            get {
                bool value = default(bool);
                if (this.TryGetValue("HasFoil", out value)) {
                        return value;
                }
                
                return default(System.Nullable<bool>);
            }
        }
    }
}
