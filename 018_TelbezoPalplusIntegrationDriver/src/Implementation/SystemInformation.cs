/*
 * Holds read-only facts about the driver and the connected autosampler, and tracks the
 * autosampler's clock. ComponentModel attributes tell a property grid how to group, label and lock
 * each value. Other driver code fills the values through the internal setters.
 * AutosamplerTypeInformation and RobotType are not stored but worked out from the left and right
 * tool handling behaviors on each read. GetCurrentRobotDateTime reads the robot clock once through
 * MachineMaintenanceService, caches its gap to the local clock, and reuses that gap until
 * ResetPalTimeOffset clears it.
 */
using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using System.ComponentModel;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    class SystemInformation : ISystemInformation
    {

        /// <summary>
        /// When this is null, robot time is not read and the local clock is used instead.
        /// </summary>
        internal IMachineMaintenanceService MachineMaintenanceService { get; set; }

        /// <summary>
        /// Local time minus robot time. Null means not yet measured, so the next
        /// GetCurrentRobotDateTime call reads the robot clock.
        /// </summary>
        TimeSpan? palTimeOffSet;

        #region ISystemInformation Members

        internal SystemInformation()
        {
        }

        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Forces the next GetCurrentRobotDateTime call to read the robot clock again and rebuild
        /// the cached offset.
        /// </summary>
        internal void ResetPalTimeOffset()
        {
            palTimeOffSet = null;
        }

        public DateTime GetCurrentRobotDateTime()
        {
            // Without a service, the local time is returned as is and no offset is cached.
            if (MachineMaintenanceService == null)
                return DateTime.Now;

            DateTime result;
            try
            {
                if (palTimeOffSet == null)
                {
                    DateTime dateTime = MachineMaintenanceService.GetDateTime();
                    // Example: the local clock shows 10:00:05 and the robot reports 10:00:00, so
                    // the offset is 5 s. A later local time of 10:30:05 then gives 10:30:00. The
                    // robot is asked only this once, so any later drift between the two clocks
                    // goes unseen until the offset is reset.
                    palTimeOffSet = DateTime.Now.Subtract(dateTime);
                }
                result = DateTime.Now.Subtract(palTimeOffSet.Value);
            }
            catch (Exception ex)
            {
                logger.ErrorException("GetCurrentRobotDateTime", ex);
                // Any failure is logged and reported as DateTime.MaxValue instead of being thrown.
                // If GetDateTime itself threw, the offset stays null, so the next call asks the
                // robot again.
                result = DateTime.MaxValue;
            }
            return result;
        }
            
        [Category("Driver")]
        [ReadOnly(true)]
        [DisplayName("Driver Software Version")]
        public Version DriverVersion { get; internal set; }

        [Category("Driver")]
        [ReadOnly(true)]
        [DisplayName("Driver Product Version")]
        public string DriverProductVersion { get; internal set; }

        [Category("Driver")]
        [ReadOnly(true)]
        [Description("The Edition of the driver")]
        [DisplayName("Edition")]
        public string Edition { get; internal set; }

        #endregion


        [Category("System")]
        [ReadOnly(true)]
        [DisplayName("System Name")]
        public string SystemName
        {
            get; internal set;
        }

        [Category("System")]
        [ReadOnly(true)]
        [Description("The version of the software running on the Autosampler if the Driver is connected.")]
        [DisplayName("Software Version")]
        public Version AutosamplerSoftwareVersion
        {
            get; internal set;
        }

        [Category("System")]
        [ReadOnly(true)]
        [Description("The product version of the software running on the Autosampler if the Driver is connected.")]
        [DisplayName("Product Version")]
        public string AutosamplerProductVersion
        {
            get; internal set;
        }

        [Category("System")]
        [ReadOnly(true)]
        [Description("The version of the communication protocol used by the connected Autosampler. The Driver needs to be compatible to this protocol version in order to be able to communicate with the Autosampler.")]
        [DisplayName("Protocol Version")]
        public Version AutosamplerProtocolVersion
        {
            get; internal set;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use ToolHandlingBehaviorLeft")]
        public ToolHandlingBehavior AutosamplerToolHandlingBehavior
        {
            // Reads the left head only, so the old property always matches
            // ToolHandlingBehaviorLeft.
            get { return ToolHandlingBehaviorLeft; }
        }
        
        [Category("System")]
        [ReadOnly(true)]
        [Description("Type of Tool Handling behavior of the left Head")]
        [DisplayName("Tool handling left Head")]
        public ToolHandlingBehavior ToolHandlingBehaviorLeft
        {
            get; internal set;
        }

        [Category("System")]
        [ReadOnly(true)]
        [Description("Type of Tool Handling behavior of the right Head")]
        [DisplayName("Tool handling right Head")]
        public ToolHandlingBehavior ToolHandlingBehaviorRight
        {
            get;
            internal set;
        }

        [Category("System")]
        [ReadOnly(true)]
        [Description("Autosampler Information")]
        [DisplayName("Type Information")]
        public string AutosamplerTypeInformation
        {
            get 
            {
                // Both heads known counts as dual head. This is tested first, so the left-head
                // mapping below only runs when at least one head is Unknown.
                if (ToolHandlingBehaviorLeft != ToolHandlingBehavior.Unknown && ToolHandlingBehaviorRight != ToolHandlingBehavior.Unknown)
                {
                    return string.Format("Dual Head");
                }

                switch (ToolHandlingBehaviorLeft)
                {
                    case ToolHandlingBehavior.RobotWithRobotToolHandling:
                        return "Robotic Tool Change - RTC";
                    case ToolHandlingBehavior.RobotWithRobotSampleInjection:
                        return "Robotic Sample Injection - RSI";
                    case ToolHandlingBehavior.RobotWithLiquidHandlingAndSampleInjection:
                        return "Liquid Sample Injection - LSI";
                    default:
                        // Also reached when the left head is Unknown and only the right head is
                        // set, so a right-only setup yields an empty string.
                        return string.Empty;
                }
            }
        }
        
        [Category("System")]
        [ReadOnly(true)]
        [Description("Autosampler Type shortcut")]
        [DisplayName("Robot Type")]
        public PALRobotType RobotType
        {
            get 
            {
                if (ToolHandlingBehaviorLeft != ToolHandlingBehavior.Unknown && ToolHandlingBehaviorRight != ToolHandlingBehavior.Unknown)
                {
                    // Dual head gives Unknown here, while an unrecognised or missing left-head
                    // behavior falls to Invalid below, so callers can tell the two cases apart.
                    return PALRobotType.Unknown;
                }

                switch (ToolHandlingBehaviorLeft)
                {
                    case ToolHandlingBehavior.RobotWithRobotToolHandling:
                        return PALRobotType.RTC;
                    case ToolHandlingBehavior.RobotWithRobotSampleInjection:
                        return PALRobotType.RSI;
                    case ToolHandlingBehavior.RobotWithLiquidHandlingAndSampleInjection:
                        return PALRobotType.LSI;
                    default:
                        return PALRobotType.Invalid;
                }
            }
        }

        [Category("Regional Settings")]
        [Description("The robots region culture")]
        [DisplayName("Region")]
        public string Region { get; internal set; }

        [Category("Regional Settings")]
        [Description("The robots display language")]
        [DisplayName("Language")]
        public string Language { get; internal set; }

        [Category("Regional Settings")]
        [Description("The robots time zone")]
        [DisplayName("Time Zone")]
        public string TimeZone { get; internal set; }
    }
}
