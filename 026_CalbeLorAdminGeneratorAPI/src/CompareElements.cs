/*
 * Checks that two descriptions of one feature or target agree, and throws on the first difference
 * it finds. MergeComponent calls the overloads that take two generator-schema objects when a Guid
 * it has already kept turns up again. The other overloads take a manifest-schema object first. A
 * normal return means every checked field matched.
 */
using System;

namespace CalbeLorAdmin.GeneratorAPI
{
    internal sealed class CompareElements
    {
        /// <summary>
        /// Name is checked before GroupPath, so if both differ only the name error is raised. The
        /// message always uses the first argument's Guid.
        /// </summary>
        public static void CompareFeatures(CalbeLorAdmin.ManifestSchema.Feature mf,
                                           CalbeLorAdmin.GeneratorSchema.Feature gf)
        {
            if (mf.Name != gf.Name)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.FeatureDifferentName, mf.Guid));
            if (mf.GroupPath != gf.GroupPath)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.FeatureDifferentPath, mf.Guid));
        }

        public static void CompareFeatures(CalbeLorAdmin.GeneratorSchema.Feature mf,
                                           CalbeLorAdmin.GeneratorSchema.Feature gf)
        {
            if (mf.Name != gf.Name)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.FeatureDifferentName, mf.Guid));
            if (mf.GroupPath != gf.GroupPath)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.FeatureDifferentPath, mf.Guid));
        }

        /// <summary>
        /// Fields are checked in a fixed order: Action, Description, Launcher, Name, Type. For
        /// example, two targets with the same Action and Description but different Launchers fail
        /// at the Launcher check, so Name and Type are never looked at.
        /// </summary>
        public static void CompareTargets(CalbeLorAdmin.ManifestSchema.Target mt,
                                          CalbeLorAdmin.GeneratorSchema.Target gt)
        {
            if (mt.Action != gt.Action)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.TargetDifferentAction, mt.Guid));
            if (mt.Description != gt.Description)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.TargetDifferentDescription, mt.Guid));
            if (mt.Launcher != gt.Launcher)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.TargetDifferentLauncher, mt.Guid));
            if (mt.Name != gt.Name)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.TargetDifferentName, mt.Guid));
            // Type values are compared by their string form, so the two schemas' values match
            // whenever their text is the same.
            if (mt.Type.ToString() != gt.Type.ToString())
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.TargetDifferentType, mt.Guid));
        }

        /// <summary>
        /// This overload runs the same checks in the same order. MergeComponent passes the newly
        /// read target first and the one it already kept second.
        /// </summary>
        public static void CompareTargets(CalbeLorAdmin.GeneratorSchema.Target mt,
                                          CalbeLorAdmin.GeneratorSchema.Target gt)
        {
            if (mt.Action != gt.Action)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.TargetDifferentAction, mt.Guid));
            if (mt.Description != gt.Description)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.TargetDifferentDescription, mt.Guid));
            if (mt.Launcher != gt.Launcher)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.TargetDifferentLauncher, mt.Guid));
            if (mt.Name != gt.Name)
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.TargetDifferentName, mt.Guid));
            if (mt.Type.ToString() != gt.Type.ToString())
                throw new Exception(string.Format(CalbeLorAdmin.GeneratorAPI.txtRes.TargetDifferentType, mt.Guid));
        }
    }
}
