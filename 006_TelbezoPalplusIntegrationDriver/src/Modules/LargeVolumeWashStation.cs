/*
 * Gives the driver a read-only typed view of a large volume wash station module, exposing its type
 * string, wash vial count and maximum index. Each getter calls the inherited TryGetValue with its
 * own key and falls back to null when that call reports false. The class keeps no fields, and its
 * attribute name must equal TypeName.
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

    [DriverModelObject( DriverModelObjectType.ResourceModule, "LargeVolumeWashStationDescription" )]
    public class LargeVolumeWashStation : DynamicModule, ITeachTarget, IWashStation, IMoveTarget, IWashSource, IWasteTarget
    {
        #region Constructors
    
        /// <summary>
        /// Because the constructor is internal, instances come only from inside this assembly.
        /// </summary>
        internal LargeVolumeWashStation( )
        {
        }

        #endregion

        #region Static Accessors
        
        public static string TypeName
        {
            get { return "LargeVolumeWashStationDescription"; }
        }
        
        private static  DriverModelObjectAttribute Metadata
        {
            // The false flag limits the search to this class, and the [0] access throws if the
            // attribute is absent.
            get { return typeof( LargeVolumeWashStation ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; }
        }
        
        #endregion
        
        #region Properties
        
        
        public string Type
        {
            get 
            { 
                String result;
                
                // A failed lookup returns null, which callers must handle before using the string.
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
                
                // Null here means the lookup failed, not that the station has zero vials.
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
                
                return TryGetValue<Int32>( "MaxIndex", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        #endregion
    }
}
