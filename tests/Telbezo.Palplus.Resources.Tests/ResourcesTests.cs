/*
 * Checks that the resource classes expose their texts, images and icon as properties, that their
 * format strings take arguments, and that a machine object name with no shipped text reads back as
 * null.
 */
using System.Drawing;
using Telbezo.Palplus.Resources;
using Xunit;

namespace Telbezo.Palplus.Resources.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void TextWithArgumentsFormatsThroughThePublicClasses()
        {
            // Each formatted text must match exactly, so any change to the resource wording or
            // punctuation fails this assert.
            Assert.Equal("Task missing module: Tray1.", string.Format(TerminalResources.Task_MissingModule, "Tray1"));
            Assert.Equal("Scheduler do fake injection: Vial 3.", string.Format(Messages.Scheduler_DoFakeInjection, "Vial 3"));
            // The property and a lookup by the name held in MessagesKeys must give the same text,
            // so the keys class has to stay in step with the resource entries.
            Assert.Equal(Messages.Scheduler_DoFakeInjection, Messages.ResourceManager.GetString(MessagesKeys.Scheduler_DoFakeInjection));
            Assert.False(string.IsNullOrEmpty(ControlsResources.MethodEditor_Button_Ok));
            Assert.False(string.IsNullOrEmpty(CoreActivityResources.BeepUtility));
        }

        [Fact]
        public void ImagesAndTheIconReadBack()
        {
            Bitmap logo = TerminalImages.AboutScreenLogo;
            Assert.NotNull(logo);
            Icon icon = TerminalImages.RobotInformationCenter;
            Assert.NotNull(icon);
        }

        [Fact]
        public void MachineObjectNamesFallBackWhenNoTextIsShipped()
        {
            // ResourceManager.GetString returns null for a name with no entry in any culture, so
            // this proves the tray's object name ships no text.
            Assert.Null(CoreMachineObjectResources.ResourceManager.GetString("Tray__ObjectName"));
        }
    }
}
