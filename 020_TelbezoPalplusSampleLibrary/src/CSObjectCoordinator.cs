/*
 * Resolves a chromatograph role name to its GC or LC machine object and exposes that object's
 * Ready and injection signals, along with readiness checks for the chromatograph and the CDS.
 * Initialize looks the object up by name and caches the two signal references in fields that the
 * signal getters, IsCSReady and WaitForCSReady all use, so the lookup runs again only when the
 * role name changes. The getters turn lookup failures into null, IsCSReady rewraps PalException
 * failures with the role name, and WaitForCSReady lets failures propagate. CDS readiness goes
 * through a controller keyed by client id, and the listing methods collect object names from the
 * GC and LC descriptions.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.Activities;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
    using Gc = Telbezo.Palplus.PalPlusObjects.MachineObjects.GC;

    public class CSObjectCoordinator : MachineAccessHelper
    {
        /// <summary>
        /// Signal that reports the chromatograph as ready; Initialize sets it from the role's GC or
        /// LC object, and it is reused while the role name stays the same.
        /// </summary>
        private MachineObjectReference readySignalReference;
        /// <summary>
        /// Signal used for the injection: the Injected signal of a GC object or the
        /// FakeInjectionSignal of an LC object.
        /// </summary>
        private MachineObjectReference injectedSignalReference;
        /// <summary>
        /// Role name of the last Initialize call. It starts as null, so a first call with a null
        /// role name returns at once and leaves both references null.
        /// </summary>
        private string initializedForRoleName;
        private readonly ActivityFactory activityFactory;

        public CSObjectCoordinator(IMachineDataService dataService, IMachineExecutionService executionService)
            : base(dataService, executionService)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            this.activityFactory = new ActivityFactory(dataService);
        }

        private void Initialize(string roleName)
        {
            // A call with the same name as the previous call returns here. It keeps whatever
            // references that call left, without a new lookup and without the checks below.
            if (roleName == this.initializedForRoleName)
            {
                return;
            }

            // The name is recorded before the lookup, so it stays recorded even when the lookup or
            // the checks below throw.
            this.initializedForRoleName = roleName;

            // For a null or empty name the references are not cleared, so the checks below pass
            // only when an earlier role left them set.
            if (!string.IsNullOrEmpty(roleName))
            {
                this.readySignalReference = null;
                this.injectedSignalReference = null;
                IMachineObjectData csObject = this.GetChromatographyObject(roleName);
                if (csObject != null)
                {
                    // Objects of any other description leave the references null.
                    if (csObject.DescriptionName == "GCDescription")
                    {
                        var gcObject = MachineObjectFactory.Create<Gc>(csObject);
                        this.readySignalReference = gcObject.Ready.Value;
                        this.injectedSignalReference = gcObject.Injected.Value;
                    }
                    else if (csObject.DescriptionName == "LCDescription")
                    {
                        var lcObject = MachineObjectFactory.Create<LC>(csObject);
                        this.readySignalReference = lcObject.Ready.Value;
                        this.injectedSignalReference = lcObject.FakeInjectionSignal.Value;
                    }
                }
            }

            // Both checks throw PalOperationFailedException, which GetInjectedSignalFromSample and
            // GetReadySignalFromSample turn into a null result.
            if (this.readySignalReference == null)
            {
                throw new PalOperationFailedException("Could not determine a valid Ready signal");
            }

            if (this.injectedSignalReference == null)
            {
                throw new PalOperationFailedException("Could not determine a valid Injected signal");
            }
        }

        private IMachineObjectData GetChromatographyObject(string roleName)
        {
            if (string.IsNullOrEmpty(roleName))
            {
                throw new ArgumentNullException("roleName");
            }

            IEnumerable<IMachineObjectData> csObjects = this.dataService.GetMachineObjectByName(roleName);

            // Only the first object with this name is used; any others with the same name are
            // ignored.
            IMachineObjectData csObject = csObjects.FirstOrDefault();

            if (csObject == null)
            {
                throw new PalOperationFailedException("No CSObject with name {0}".FormatInvariant(roleName));
            }

            return csObject;
        }

        /// <summary>
        /// Returns null when Initialize fails with PalOperationFailedException; other exception
        /// types pass through to the caller.
        /// </summary>
        public MachineObjectReference GetInjectedSignalFromSample(string roleName)
        {
            try
            {
                this.Initialize(roleName);
            }
            catch (PalOperationFailedException)
            {
                return null;
            }

            return this.injectedSignalReference;
        }

        public MachineObjectReference GetReadySignalFromSample(string roleName)
        {
            try
            {
                this.Initialize(roleName);
            }
            catch (PalOperationFailedException)
            {
                return null;
            }

            return this.readySignalReference;
        }

        /// <summary>
        /// Lists only GC object names, unlike GetAvailableCsMachineObjects, and returns an empty
        /// list when the data service does not know the GC description.
        /// </summary>
        public IEnumerable<string> ReadAvailableGcObjectsFromRobot()
        {
            var availableObjectNames = new List<string>();

            IMachineObjectDescriptionData gcObjectDescriptionData = this.dataService.GetMachineObjectDescription("GCDescription");
            if (gcObjectDescriptionData == null)
            {
                return availableObjectNames;
            }

            var reference = gcObjectDescriptionData.GetReference();
            var gcObjects = this.dataService.GetMachineObjects(reference, ParameterFragment.None);

            availableObjectNames.AddRange(gcObjects.Select(gcObject => gcObject.Name));

            return availableObjectNames;
        }

        public bool IsAccordingObjectAvailable(string roleName)
        {
            // Matches against the names of both GC and LC objects using default string equality,
            // so a role that names neither kind gives false.
            var csObjectNames = this.GetAvailableCsMachineObjects();

            return csObjectNames.Contains(roleName);
        }

        public bool IsCSReady(string roleName)
        {
            try
            {
                this.Initialize(roleName);

                if (this.readySignalReference == null)
                {
                    throw new PalOperationFailedException("Cannot determine if CS is Ready: CS Ready has no valid signal assigned");
                }

                // Reads the signal object with its constant parameters; a missing result or one
                // flagged with an error throws and is rewrapped below.
                var signalData = this.dataService.GetMachineObject(this.readySignalReference, ParameterFragment.Constant);

                if (signalData == null || signalData.HasError)
                {
                    throw new PalOperationFailedException("Cannot get machine object from reference.");
                }

                var signalObject = MachineObjectFactory.Create<InputSignal>(signalData);

                return signalObject.SignalOn.Value;
            }
            catch (PalException e)
            {
                // Any PalException from the steps above is rethrown as PalOperationFailedException
                // naming the role, with the original exception kept as the inner exception.
                throw new PalOperationFailedException("Exception while reading Ready signal from '{0}'".FormatInvariant(roleName), e);
            }
        }

        public void WaitForCSReady(
            IActivitySession activitySession, 
            string roleName, 
            ILogger executionLogger)
        {
            // Unlike the two signal getters, this method lets a failed lookup propagate as an
            // exception instead of returning quietly.
            this.Initialize(roleName);

            if (this.readySignalReference == null)
            {
                throw new PalOperationFailedException("Cannot wait on CS Ready: CS Ready has no valid signal assigned");
            }

            // A WaitForSyncSignal activity on the Ready signal runs through the base helper inside
            // the caller's session, so this call returns when that activity ends.
            var activity = this.activityFactory.Create<WaitForSyncSignal>();
            activity.Signal.Value = this.readySignalReference;
            this.CallActivity(activitySession, activity, executionLogger);
        }

        public bool IsCdsReady(string clientId)
        {
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }

            // The controller comes from the static Instance() call rather than from a field of
            // this object.
            var cdsReadyController = CdsReadyController.Instance();
            return cdsReadyController.IsCdsReady(clientId);
        }

        public void WaitForCdsReady(string clientId)
        {
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }

            var cdsReadyController = CdsReadyController.Instance();
            // The state is checked again after every change notification, so a change for another
            // client just leads to another wait. This method has no timeout and blocks the calling
            // thread until this client is ready.
            while (!cdsReadyController.IsCdsReady(clientId))
            {
                cdsReadyController.WaitForChangeOfCdsReady();
            }
        }

        public IMachineObjectData GetCSObjectWithParametersFromRole(string roleName)
        {
            if (roleName == null)
            {
                throw new ArgumentNullException("roleName");
            }

            IMachineObjectData csObject = null;

            // GC objects are searched before LC objects, so a name used by both kinds resolves to
            // the GC object. Constant parameters are loaded so callers can read values such as the
            // fake injection delay.
            var gcObjects = this.dataService.GetMachineObjects(MachineObjectReference.FromDescription("GCDescription"), ParameterFragment.Constant);
            csObject = gcObjects.FirstOrDefault(gcMachineObject => gcMachineObject.Name == roleName);

            if (csObject == null)
            {
                var lcObjects = this.dataService.GetMachineObjects(MachineObjectReference.FromDescription("LCDescription"), ParameterFragment.Constant);
                csObject = lcObjects.FirstOrDefault(lc => lc.Name == roleName);
            }

            // Returns null rather than throwing when neither kind has an object with this name.
            return csObject;
        }

        /// <summary>
        /// Returns the names of all GC objects followed by all LC objects. A description the data
        /// service does not know is skipped, and duplicate names are kept.
        /// </summary>
        private IEnumerable<string> GetAvailableCsMachineObjects()
        {
            var availableObjectNames = new List<string>();

            IMachineObjectDescriptionData gcObjectDescriptionData = this.dataService.GetMachineObjectDescription("GCDescription");
            IMachineObjectDescriptionData lcObjectDescriptionData = this.dataService.GetMachineObjectDescription("LCDescription");

            if (gcObjectDescriptionData != null)
            {
                var reference = gcObjectDescriptionData.GetReference();
                var gcObjects = this.dataService.GetMachineObjects(reference, ParameterFragment.None);

                availableObjectNames.AddRange(gcObjects.Select(gcObject => gcObject.Name));
            }

            if (lcObjectDescriptionData != null)
            {
                var reference = lcObjectDescriptionData.GetReference();
                var lcObjects = this.dataService.GetMachineObjects(reference, ParameterFragment.None);

                availableObjectNames.AddRange(lcObjects.Select(lcObject => lcObject.Name));
            }

            return availableObjectNames;
        }
    }
}
