/*
 * Extension methods that request the user-control data packet for configuring one tool, keyed by
 * the single "Tool" parameter from ToolUpdateConfiguration.Init.
 */
using System;
using Telbezo.Palplus.Integration.Controls.ToolControls;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
    public static class ToolUpdateConfigurationExtension
    {

        public static UserControlDataPacket GetToolConfigurationPacket(this
            UserControlDataPacketAccessor accessor, Uri toolToConfigure)
        {
            return accessor.GetDataFor<ToolUpdateConfiguration>(ToolUpdateConfiguration.Init(toolToConfigure));
        }

        /// <summary>
        /// Fetches the same packet as GetToolConfigurationPacket and wraps it; that constructor
        /// also builds and loads the robot model.
        /// </summary>
        public static ToolUpdateConfiguration GetToolConfiguration(this
            UserControlDataPacketAccessor accessor, Uri toolToConfigure)
        {
            var packet = accessor.GetDataFor<ToolUpdateConfiguration>(ToolUpdateConfiguration.Init(toolToConfigure));
            var config = new ToolUpdateConfiguration(packet);
            return config;
        }
    }


}
