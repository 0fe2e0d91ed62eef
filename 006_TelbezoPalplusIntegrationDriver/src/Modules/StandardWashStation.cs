/*
 * Gives the driver a read-only typed view of a standard wash station module, with its type string,
 * wash vial count and maximum index. Each getter looks up one key through the inherited
 * TryGetValue and returns null if that call reports false. The attribute's name string must stay
 * equal to TypeName.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using System.Collections.Concurrent;
    using System.Reflection;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

    [DriverModelObject( DriverModelObjectType.ResourceModule, "StandardWashStationDescription" )]
    public class StandardWashStation : DynamicModule, ITeachTarget, IWashStation, IMoveTarget, IWashSource, IWasteTarget
    {
        #region Constructors
    
        /// <summary>
        /// With an internal, empty constructor, creation is limited to this assembly.
        /// </summary>
        internal StandardWashStation( )
        {
        }

        #endregion

        #region Static Accessors
        
        public static string TypeName
        {
            get { return "StandardWashStationDescription"; }
        }
        
        private static  DriverModelObjectAttribute Metadata
        {
            // Finds this class's own attribute, and index 0 throws IndexOutOfRangeException if
            // none is declared.
            get { return typeof( StandardWashStation ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; }
        }
        
        #endregion
        
        #region Properties
        
        
        public string Type
        {
            get 
            { 
                String result;
                
                // Returns null rather than an empty string when the lookup fails.
                return TryGetValue<String>( "Type", out result ) == true
                    ? result
                    : default( string );
            }
        }
        
        
        public int? WashVialCount
        {
            get 
            { 
                Int32 result;
                
                return TryGetValue<Int32>( "WashVialCount", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        
        public int? MaxIndex
        {
            get 
            { 
                Int32 result;
                
                // A failed lookup produces null, so an index of 0 is not confused with an
                // unreadable value.
                return TryGetValue<Int32>( "MaxIndex", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        #endregion
    }
}
