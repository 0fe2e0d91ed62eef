/*
 * Carries the inputs for one add-on installation: server, task id, core-component flag, user,
 * session context and items.
 */
using System;
using System.Collections.Generic;
using Sage.Common.Contexts;

namespace CalbeLorAdmin.AddOns
{
    internal sealed class AddOnInstallationParameters
    {
        public AddOnInstallationParameters()
        {
            // Items has a private setter, so callers fill this list rather than replace it.
            Items = new List<IAddOnInstallationItem>();
        }

        public string ServerName { get; set; }
        public Guid TaskGuid { get; set; }

        public bool IsCoreComponentMode { get; set; }

        public List<IAddOnInstallationItem> Items { get; private set; }
        public int UserID { get; set; }

        public SessionContext SessionCtx { get; set; }
    }
}
