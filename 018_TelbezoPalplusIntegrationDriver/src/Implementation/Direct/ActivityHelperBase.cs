/*
 * Gives helper subclasses a Session taken either from a session passed in directly or from an
 * activity batch. It throws ArgumentNullException when neither was supplied.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    public abstract class ActivityHelperBase
    {
        readonly IDirectExecutionSession _session;
        readonly ActivityBatchAction _batch;

        protected IDirectExecutionSession Session
        {
            get
            {
                // Each constructor sets only one of the two fields, so at most one source is ever
                // present.
                if (this._session != null) return this._session;
                if (this._batch != null) return this._batch.Session;
                throw new ArgumentNullException("Session");
            }
        }

        protected ActivityHelperBase(IDirectExecutionSession session)
        {
            this._session = session;
        }

        protected ActivityHelperBase(ActivityBatchAction activityBatch)
        {
            this._batch = activityBatch;
        }

    }
}
