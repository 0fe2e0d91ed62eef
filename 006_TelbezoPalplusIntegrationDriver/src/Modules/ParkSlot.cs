/*
 * Presents a park slot module as a read-only typed view over the inherited DynamicModule values.
 * These values are the slot's station name and index, the parked tool and its class and function
 * strings, docking positions for the left and right heads, and two flags. Each property reads its
 * own key through TryGetValue and falls back to null or the type's default when the lookup fails.
 * The slot refers to its station only by the ParkStationName string, not by an object reference.
 * The class is registered through its attribute, whose name must equal TypeName.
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

    [DriverModelObject( DriverModelObjectType.ResourceModule, "ParkSlotDescription" )]
    public class ParkSlot : DynamicModule, IParkSlot
    {
        #region Constructors
    
        /// <summary>
        /// An internal, empty constructor means only this assembly creates slots, and it sets no
        /// state of its own.
        /// </summary>
        internal ParkSlot( )
        {
        }

        #endregion

        #region Static Accessors
        
        public static string TypeName
        {
            get { return "ParkSlotDescription"; }
        }
        
        private static  DriverModelObjectAttribute Metadata
        {
            // The false argument searches this class only, and [0] throws IndexOutOfRangeException
            // if the attribute is gone.
            get { return typeof( ParkSlot ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; }
        }
        
        #endregion
        
        #region Properties
        
        
        public string ParkStationName
        {
            get 
            { 
                String result;
                
                // The name string is the only link to a station here, and it is null when the
                // lookup fails.
                return TryGetValue<String>( "ParkStationName", out result ) == true
                    ? result
                    : default( string );
            }
        }
        
        
        public IModuleReference Tool
        {
            get 
            { 
                IModuleReference result;
                
                // Returns null when no reference can be read.
                return TryGetValue<IModuleReference>( "Tool", out result ) == true
                    ? result
                    : default( IModuleReference );
            }
        }
        
        
        public int? ParkSlotIndex
        {
            get 
            { 
                Int32 result;
                
                // A failed lookup gives null rather than 0, so slot index 0 and a failed read stay
                // distinguishable.
                return TryGetValue<Int32>( "ParkSlotIndex", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        
        public EuclideanVector DockingPositionLeftHead
        {
            get 
            { 
                EuclideanVector result;
                
                // The left and right heads have separate keys, and each falls back to
                // default(EuclideanVector) independently.
                return TryGetValue<EuclideanVector>( "DockingPositionLeftHead", out result ) == true
                    ? result
                    : default( EuclideanVector );
            }
        }
        
        
        public EuclideanVector DockingPositionRightHead
        {
            get 
            { 
                EuclideanVector result;
                
                return TryGetValue<EuclideanVector>( "DockingPositionRightHead", out result ) == true
                    ? result
                    : default( EuclideanVector );
            }
        }
        
        
        public bool? ToolPresent
        {
            get 
            { 
                Boolean result;
                
                // This flag has three states, and null means the lookup failed, so it must not be
                // read as no tool present.
                return TryGetValue<Boolean>( "ToolPresent", out result ) == true
                    ? result
                    : default( bool? );
            }
        }
        
        
        public bool? FiberProtection
        {
            get 
            { 
                Boolean result;
                
                // The result is true, false or null, and null means the FiberProtection key could
                // not be read.
                return TryGetValue<Boolean>( "FiberProtection", out result ) == true
                    ? result
                    : default( bool? );
            }
        }
        
        
        public string ToolDeviceClass
        {
            get 
            { 
                String result;
                
                // ToolDeviceClass and ToolDeviceFunction are read separately and may fail
                // independently.
                return TryGetValue<String>( "ToolDeviceClass", out result ) == true
                    ? result
                    : default( string );
            }
        }
        
        
        public string ToolDeviceFunction
        {
            get 
            { 
                String result;
                
                return TryGetValue<String>( "ToolDeviceFunction", out result ) == true
                    ? result
                    : default( string );
            }
        }
        
        #endregion
    }
}
