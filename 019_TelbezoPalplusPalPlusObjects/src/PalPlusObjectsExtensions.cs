using System;
using System.IO;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Useful extension methods for PalPlusObject
    /// </summary>
    public static class PalPlusObjectsExtensions
    {
        /// <summary>
        /// Create from IActivityData a concrete activity object (model object in mvvm pattern)
        /// </summary>
        /// <typeparam name="TActivity">Type of activity</typeparam>
        /// <param name="activity">IActivityData</param>
        /// <returns>null, if activity is null or an instance of TActivity otherwise</returns>
        public static TActivity ToModelObject<TActivity>(this IActivityData activity) where TActivity : class, IActivityData
        {
            // A null activity short-circuits to null, so the factory is never asked to build a
            // model object from nothing.
            return activity == null
                       ? null
                       : ActivityFactory.Create<TActivity>(activity);
        }

        /// <summary>
        /// Create from IMachineObjectData a concrete machine object (model object in mvvm pattern).
        /// </summary>
        /// <typeparam name="TMachineObject">Type of machine object</typeparam>
        /// <param name="machineObject">IMachineObjectData</param>
        /// <returns>null, if machineObject is null or an instance of TMachineObject otherwise</returns>
        public static TMachineObject ToModelObject<TMachineObject>(this IMachineObjectData machineObject)
            where TMachineObject : class, IMachineObjectData
        {
            // Null passes through as null; otherwise the factory builds the typed model object, so
            // callers only need a null check on the result.
            return machineObject == null
                       ? null
                       : MachineObjectFactory.Create<TMachineObject>(machineObject);
        }

        /// <summary>
        /// Create from IMachineObjectData a concrete machine object (model object in mvvm pattern).
        /// </summary>
        /// <param name="machineObject">IMachineObjectData</param>
        /// <returns>null, if machineObject is null or an instance of <see cref="IMachineObjectData"/>  otherwise</returns>
        public static IMachineObjectData ToModelObject(this IMachineObjectData machineObject)
        {
            // This untyped overload leaves the concrete type to the factory and hands back the
            // result as IMachineObjectData; null still maps to null.
            return machineObject == null
                       ? null
                       : MachineObjectFactory.Create(machineObject);
        }

        /// <summary>
        /// Gets the default export file path for the specified template based machine object.
        /// </summary>
        /// <param name="templateBasedMachineObject">The template based machine object to export.</param>
        /// <returns>
        /// The default export file path for the specified template based machine object.
        /// </returns>
        public static string GetDefaultExportFilePath(this ITemplateBasedMachineObject templateBasedMachineObject)
        {
            // The file name is the description name with every "Description" substring removed,
            // then the object name, then ".xml". A description named "TrayDescription" and an
            // object named "Tray1" give "Tray.Tray1.xml".
            var fileName = string.Format("{0}.{1}.xml", 
                templateBasedMachineObject.MachineObjectDescription.DescriptionName.Replace("Description", ""), 
                templateBasedMachineObject.Name);
            // The folder is a fixed relative path with no drive letter, so Path.Combine resolves
            // it against the root of the current drive.
            return Path.Combine(@"\USBDisk\Templates", fileName);
        }
    }
}
