/*
 * Presents a stack drawer module as a read-only typed view over the inherited DynamicModule
 * values, covering its drawer status, slot count and magnet plate location. Each integer is read
 * through TryGetValue under its own key and becomes null when that lookup fails. DrawerStatus and
 * MagnetPlateLocation also have enum views that parse the stored number's text into the nested
 * option types.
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

    [DriverModelObject( DriverModelObjectType.ResourceModule, "StackDrawerDescription" )]
    public class StackDrawer : DynamicModule, IDrawer, TrayContainer, ITeachTarget
    {
        #region Constructors
    
        /// <summary>
        /// Only this assembly can create drawers, and the constructor sets nothing.
        /// </summary>
        internal StackDrawer( )
        {
        }

        #endregion

        #region Static Accessors
        
        public static string TypeName
        {
            get { return "StackDrawerDescription"; }
        }
        
        private static  DriverModelObjectAttribute Metadata
        {
            get { return typeof( StackDrawer ).GetCustomAttributes( typeof( DriverModelObjectAttribute ), false )[ 0 ] as DriverModelObjectAttribute; }
        }
        
        #endregion
        
        #region Properties
        
        public DrawerStatusOptions DrawerStatus_Enum
        {
            get
            {
                // A stored -2 becomes "-2" and parses to NotPresent. A value outside -3 to 2
                // parses to an unnamed member, and a null DrawerStatus makes Enum.Parse throw
                // ArgumentException.
                return (DrawerStatusOptions)Enum.Parse( typeof( DrawerStatusOptions ), DrawerStatus.ToString( ) );
            }
        }
        
        
        public int? DrawerStatus
        {
            get 
            { 
                Int32 result;
                
                return TryGetValue<Int32>( "DrawerStatus", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        
        public int? SlotCount
        {
            get 
            { 
                Int32 result;
                
                // Null means the lookup failed, which is distinct from a drawer with 0 slots.
                return TryGetValue<Int32>( "SlotCount", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        public MagnetPlateLocationOptions MagnetPlateLocation_Enum
        {
            get
            {
                // Only 0 and 1 are named, so a stored 2 parses to an unnamed value instead of
                // failing, while a null location throws ArgumentException.
                return (MagnetPlateLocationOptions)Enum.Parse( typeof( MagnetPlateLocationOptions ), MagnetPlateLocation.ToString( ) );
            }
        }
        
        
        public int? MagnetPlateLocation
        {
            get 
            { 
                Int32 result;
                
                return TryGetValue<Int32>( "MagnetPlateLocation", out result ) == true
                    ? result
                    : default( int? );
            }
        }
        
        
        #endregion
        
        #region Nested Types
        
        /// <summary>
        /// Values from 0 to 2 go from Closed through HalfOpened to Opened, and the negative values
        /// mark opening, absence or error.
        /// </summary>
        public enum DrawerStatusOptions : int 
        {
            Opened = 2,
            HalfOpened = 1,
            Closed = 0,
            Opening = -1,
            NotPresent = -2,
            Error = -3,
        }
        
        public enum MagnetPlateLocationOptions : int 
        {
            RightHandSide = 0,
            LeftHandSide = 1,
        }
        
        #endregion
    }
}
