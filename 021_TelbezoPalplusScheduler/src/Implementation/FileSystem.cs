/*
 * Holds one settable long value, FreeSpace, and has no other behavior.
 */
using Telbezo.Palplus.Base;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Telbezo.Palplus.Scheduler.Implementation
{
  internal class FileSystem
  {
    public long FreeSpace { get; set; }
  }
}
