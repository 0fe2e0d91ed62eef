/*
 * Base for helpers that work through a direct execution session; a null session is accepted at
 * construction, but reading Session afterwards throws ArgumentNullException.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities {
    public abstract class ActivityHelperBase {
        readonly IDirectExecutionSession _session;
        protected IDirectExecutionSession Session { get { if(_session != null) return _session; throw new ArgumentNullException(nameof(Session)); } }

        protected ActivityHelperBase(IDirectExecutionSession session) {
            _session = session;
        }
    }
}
