using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Base;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
  public class DriverClientOnlyActivitiesHelper
  {
    public static readonly IParameterDefinitionContainer AllocateVial = new ClientAllocateVialActivityDefinintion();

    /// <summary>
    /// Activities that exist only on the client and are never seen by the server; currently only
    /// AllocateVial.
    /// </summary>
    public static IEnumerable<IParameterDefinitionContainer> ClientOnlyActivities()
    {
      yield return AllocateVial;
    }

    /// <summary>
    /// Helper class that purpose is to inject problems (e.g. parameter factories without enumeration...) that
    /// only occur in a client only activity creation and do not occur with activities that are visible to the server.
    /// Additionally the draft for client side visibility is integrated.
    /// </summary>
    internal class ClientAllocateVialActivityDefinintion : DriverActivityDefinition
    {
      public ClientAllocateVialActivityDefinintion()
        : base(nameof(AllocateVial), VisibilityLevels.ForSchedulerExpert)
      {
          // The enumeration offers exactly one choice, a capability reference named after
          // IVolatileVial, so Source can only point at a volatile vial.
          var referenceFactory = new ParameterFactory<MachineObjectReference>()
          {
              Enumeration = new Enumeration<MachineObjectReference>(new MachineObjectReference[] { MachineObjectReference.FromCapability(typeof(IVolatileVial).Name) }, new string[] { nameof(IVolatileVial) })
          };

          IParameterDescription<MachineObjectReference> sourceDescription = referenceFactory.Create("Source", "Source", ParameterAttributes.Required);
        // SetOnce maps the Source definition a single time for this definition instance.
        this.MapParameterDefinition(new DriverParameterDefinition(sourceDescription, VisibilityLevels.ForSchedulerExpert), MapParameterBehavior.SetOnce);
      }
    }
  }
}
