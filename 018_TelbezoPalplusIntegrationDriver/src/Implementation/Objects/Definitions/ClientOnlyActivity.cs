/*
 * Presents a parameter definition container as an activity. The definition's Name becomes Name,
 * Description and TypeName, and Result is always null.
 */
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
  public class ClientOnlyActivity : DriverObject, IActivity
  {
    private IParameterDefinitionContainer clientDefinition;
    public ClientOnlyActivity(IParameterDefinitionContainer definition)
    {
      this.clientDefinition = definition;
      Name = definition.Name;
      Description = definition.Name;
      TypeName = definition.Name;
    }

    public IActivityResult Result
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Uses the equality of the DriverObject base class; nothing specific to activities is
    /// compared.
    /// </summary>
    public bool Equals(IActivity other)
    {
      return base.Equals(other);
    }

    protected override IParameterDefinitionContainer ProvideDefinitionContainer()
    {
      return clientDefinition;
    }
  }
}
