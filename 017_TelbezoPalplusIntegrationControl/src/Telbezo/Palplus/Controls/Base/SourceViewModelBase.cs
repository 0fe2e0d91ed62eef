/*
 * Ties a view model to a ControlConfiguration and keeps it in step with that configuration's
 * events. Assigning Model unhooks the old configuration's load, save and update events, hooks
 * those of the new one and immediately calls SynchronizeFromModel. After that, load events
 * resynchronize the view model and save events let the subclass write its state back.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Controls;

namespace Telbezo.Palplus.Controls.Base
{
    public abstract class SourceViewModelBase<T> : ViewModelBase where T : ControlConfiguration
    {
        protected T model;

        public T Model
        {
            get { return model; }
            set
            {
                // Reassigning the same instance does nothing, so no handler is attached twice and
                // no resync happens; assigning null only detaches the old handlers.
                if (model != value)
                {
                    if (model != null)
                    {
                        model.LoadModel -= HandleLoadModel;
                        model.SaveModel -= HandleSaveModel;
                        model.UpdateModel -= HandleUpdateModel;
                    }
                    model = value;
                    if (model != null)
                    {
                        model.LoadModel += HandleLoadModel;
                        model.SaveModel += HandleSaveModel;
                        model.UpdateModel += HandleUpdateModel;
                        SynchronizeFromModel();
                    }
                }
            }
        }

        protected abstract void HandleSaveModel(object sender, EventArgs e);

        protected abstract void SynchronizeFromModel();

        protected virtual void HandleUpdateModel(object sender, EventArgs e)
        {
        }

        private void HandleLoadModel(object sender, EventArgs e)
        {
            SynchronizeFromModel();
        }
    }
}
