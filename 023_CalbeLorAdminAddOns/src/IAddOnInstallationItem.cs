/*
 * Contract for an add-on installation item: content, SDBX bytes and conflicts.
 */
using System.Data;

namespace CalbeLorAdmin.AddOns
{
  interface IAddOnInstallationItem
  {
    byte[] GetContent();

    byte[] GetSdbx();

    DataSet Conflicts { get; }
  }
}
