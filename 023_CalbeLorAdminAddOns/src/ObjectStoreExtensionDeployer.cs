/*
 * Turns a merged object store definition into an add-on package and installs it as a single fixed
 * extension component. Deploy writes the definition into a fresh temp folder, then
 * BuildAndInstallSDBXPackage packages that saved file and installs the result. Remove uninstalls
 * the same component. Both find it by one constant GUID, which also names the package file. Each
 * deploy gets a version one minor step above the installed record, so repeat deploys are installed
 * as upgrades of one component.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Sage.Common.Logging;
using Sage.Common.Utilities;
using Sage.ObjectStore.Builder;
using CalbeLorAdmin.AddOnPackager;
using CalbeLorAdmin.GeneratorSchema;
using CalbeLorAdmin.AdminAPI;
using CalbeLorAdmin.DBSchema.AddOns;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.GeneratorAPI;
using File = System.IO.File;

namespace CalbeLorAdmin.AddOns
{
  internal class ObjectStoreExtensionDeployer
  {
    private const string ExtensionName = "Generated ObjectStore Extension";
    /// <summary>
    /// Shared by Deploy, Remove and GenerateNextVersion, so every deploy and removal targets the
    /// same component record.
    /// </summary>
    private static readonly Guid ExtensionGuid = new Guid("02E12583-1265-47B9-A3A6-533FB854F56B");

    private const string MERGED_EXTENSION_NAME = "SageObjectStoreMerged.AddIn";

    internal ObjectStoreExtensionDeployer()
    {
    }

    /// <summary>
    /// Returns true only after both saving and installing finish; otherwise an exception escapes.
    /// ResultException passes through unchanged, and any other exception is wrapped as
    /// OSExtensionsDeployFault.
    /// </summary>
    internal bool Deploy(Sage.ObjectStore.Builder.ObjectStore osb)
    {
      bool success = false;

      // Create temp directory for building SDBX
      string tempDir = Path.Combine(TempFile.GetTempPath(), Path.GetRandomFileName());

      if (!Directory.Exists(tempDir)) Directory.CreateDirectory(tempDir);

      // Save the merged file to temp
      string workingFile = Path.Combine(tempDir, MERGED_EXTENSION_NAME);

      try
      {
        // Save the merged file to temp.
        ObjectStoreSerialize.Save(workingFile, osb);

        // Build the SDBX package for the latest version of the extension
        BuildAndInstallSDBXPackage(tempDir);

        success = true;

      }
      catch (ResultException)
      {
        throw;
      }
      catch (System.Exception ex)
      {
        ResultException.Throw(ResultCode.OSExtensionsDeployFault, ex);
      }
      finally
      {
        // Cleanup runs on success and failure alike; the recursive delete also removes anything
        // the packaging step left behind.
        if (File.Exists(workingFile))
          File.Delete(workingFile);

        if (Directory.Exists(tempDir))
          Directory.Delete(tempDir, true);
      }

      return success;
    }

    /// <summary>Removes the objectstore extension component from the database.
    /// </summary>
    internal void Remove()
    {
      // When no record exists, or it has no rows, nothing is uninstalled; only the first row's ID
      // is used.
      AddOn addon = DBLayer.AddOns.AddOnGetByGuid(ExtensionGuid.ToString());

      if (addon != null && addon.tblAddOn.Rows.Count > 0)
      {
        int id = addon.tblAddOn[0].AddOnID;
        AddOnInstallationInternal.Uninstall(id, null, -1, new AsyncTaskProgress());
      }
    }

    private void BuildAndInstallSDBXPackage(string tempDir)
    {
      // The package is named after the component GUID, and any stale copy is deleted first.
      string fileName = Path.Combine(tempDir, ExtensionGuid.ToString() + ".sdbx");

      if (File.Exists(fileName))
        File.Delete(fileName);

      try
      {
        // Create parameters for the SDBX creation
        var parameters = new CreatePackageParameters
        {
          ComponentGuid = ExtensionGuid.ToString(),
          ComponentName = ExtensionName,
          ComponentVersion = GenerateNextVersion(),
          Author = "Sage (UK) Ltd.",
          Description = "Auto-generated ObjectStore Extension Component",
          OutFile = fileName,
          RemoveInvalidItems = false,
          RemoveInvalidTargets = false

        };

        try
        {
          CreateAddOnPackage(parameters, Path.Combine(tempDir, MERGED_EXTENSION_NAME));
        }
        catch (Exception ex)
        {
          string message = "Unable to generate package for objectstore extension";
          _logger.Error(message, ex);
          ResultException.Throw(ResultCode.OSExtensionsDeployFault, ex);
        }

        try
        {
          AddOnInstallationInternal.Install(true, fileName, -1, new AsyncTaskProgress());
        }
        catch (Exception ex)
        {
          string message = "Unable to install package for objectstore extension";
          _logger.Error(message, ex);
          ResultException.Throw(ResultCode.OSExtensionsDeployFault, ex);
        }
      }
      finally
      {
        if (File.Exists(fileName))
          File.Delete(fileName);
      }
    }

    /// <summary>
    /// The manifest lists exactly one file, the saved object store at osFilePath, marked as an
    /// extension file.
    /// </summary>
    void CreateAddOnPackage(CreatePackageParameters pars, string osFilePath)
    {
      var manifest = new Component();

      var f = new GeneratorSchema.File { Path = osFilePath, Type = FileType.ExtensionFile };
      
      manifest.Files = new List<GeneratorSchema.File>();
      manifest.Files.Add(f);
    
      var createSdbx = new CreatePackageCommand();
      createSdbx.Run(pars, manifest);
    }

    /// <summary>
    /// With no installed record the result is "1.0". An installed "1.3" gives "1.4", and "2.5.1"
    /// gives "2.6", because build and revision are dropped.
    /// </summary>
    private string GenerateNextVersion()
    {
      var vers = new Version(1, 0);
      AddOn addOn = DBLayer.AddOns.AddOnGetByGuid(ExtensionGuid.ToString());

      if (addOn != null && addOn.tblAddOn.Rows.Count > 0)
      {
        string v = addOn.tblAddOn[0].AddOnVersion;

        try
        {
          var workingVer = new Version(v);
          vers = new Version(workingVer.Major, workingVer.Minor + 1);
        }
        catch (Exception)
        {
          _logger.Debug("Incorrect version string: " + v);
        }
      }

      return vers.ToString();
    }

    //Properties
    private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();
    public Object assemblyPath { get; set; }    
  }

}
