/*
 * Gives the driver a read-only typed view of a large volume solvent station module. Its only
 * property reads the integer stored under the MaxIndex key through the inherited TryGetValue, and
 * its attribute name must equal TypeName.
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

    [DriverModelObject( DriverModelObjectType.ResourceModule, "LargeVolumeSolventStationDescription" )]
    public class LargeVolumeSolventStation : DynamicModule, IMoveTarget, ITeachTarget
    {
        #region Constructors
    
        internal LargeVolumeSolventStation( )
        {
        }

        #endregion

        #region Static Accessors
        
        public static string TypeName
        {
            get { return "LargeVolumeSolventStationDescription"; }
        }
        
        private static  DriverModelObjectAttribute Metadata
        {
            // Reflection finds the attribute only on this exact class, and index 0 throws
            // IndexOutOfRangeException if the attribute is taken off.
            get { return typeof( LargeVolumeSolventStation ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; }
        }
        
        #endregion
        
        #region Properties
        
        
        public int? MaxIndex
        {
            get 
            { 
                Int32 result;
                
                // Whenever TryGetValue reports false, this returns null rather than 0.
                return TryGetValue<Int32>( "MaxIndex", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        #endregion
    }
}
