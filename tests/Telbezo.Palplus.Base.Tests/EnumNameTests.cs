/*
 * Checks that ToString on several enum members gives the text they are written under, which
 * differs from the member's own name. Renaming or adding members therefore must not change what is
 * written out. For a flags value the text lists the set names joined by ", ".
 */
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class EnumNameTests
    {
        [Fact]
        public void NamesAddedForOtherPartsDoNotChangeWhatIsWritten()
        {
            // These enums go on the wire as text (XML, name-mapped service enums).
            Assert.Equal("LockingUpdated", Notification.SchedulerLockingStateChanged.ToString());
            // Two members of the same enum give two different written names.
            Assert.Equal("Immediate", SystemMessageDisplayMode.Dialog.ToString());
            Assert.Equal("Queued", SystemMessageDisplayMode.Notification.ToString());
            Assert.Equal("MachineObjectCreated", MachineObjectChangedType.Created.ToString());
            Assert.Equal("MachineObjectDeleted", MachineObjectChangedType.Removed.ToString());
            Assert.Equal("ActivityRunning", ActivityState.Running.ToString());
            Assert.Equal("General_Scheduler_TypeNotImplemented", PalError.UnknownType.ToString());
            // The combined flags value is written as both names, in this order.
            Assert.Equal("LeftHead, Maintenance", (RobotResources.Left | RobotResources.ApiMaintenanceLock).ToString());
            Assert.Equal("Internal", VisibilityLevels.Administrator.ToString());
        }
    }
}
