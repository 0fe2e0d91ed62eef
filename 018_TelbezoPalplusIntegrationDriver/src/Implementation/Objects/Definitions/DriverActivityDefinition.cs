/*
 * Definition container for an activity that also records whether the activity can run on a no-head
 * context. Only code inside the assembly can set this flag. The obsolete IsConcurrentlyExecutable
 * property returns the same value under its older name.
 */
using System;
using Telbezo.Palplus.Base;
using IActivityDefinition = Telbezo.Palplus.Integration.Driver.IActivityDefinition;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal class DriverActivityDefinition : DriverParameterDefinitionContainer, IActivityDefinition
    {
        public DriverActivityDefinition()
        {
        }

        internal DriverActivityDefinition(string name, VisibilityLevels visability)
            : base(name, visability)
        {
        }
        #region IActivityDefinition Members

        [Obsolete("Use CanRunOnNoHeadContext instead!")]
        public bool IsConcurrentlyExecutable
        {
            get
            {
                return this.CanRunOnNoHeadContext;
            }
        }

        public bool CanRunOnNoHeadContext { get; internal set; }

        #endregion

    }
}
