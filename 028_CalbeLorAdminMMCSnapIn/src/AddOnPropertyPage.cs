/*
 * Builds MMC property pages for an add-on package by hosting a Windows Forms form as each page's
 * control. One constructor deserializes the package manifest from XML and picks a form by page
 * title. The other shows a conflicts form filled with four kinds of conflicts. After either one,
 * OnInitialize turns the sheet's Cancel button into Close.
 */
using System.Windows.Forms;
using System.Xml;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.ManifestSchema;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.AddOns;

namespace CalbeLorAdmin.MMCSnapIn
{
  public class AddOnPropertyPage : PropertyPage
  {
      public AddOnPropertyPage(string pageName, XmlDocument xdoc, bool isCore)
      {
          // The manifest is deserialized before the title is checked, so it is built even when no
          // case below matches.
          Manifest m = SchemaTools.DeserializeManifest(xdoc);

          this.Title     = pageName;

          // Titles are matched exactly and are case-sensitive. Any other title leaves the page
          // with only its Title set: no control and no help topic.
          switch ( pageName )
          {
              case "General Properties":
                  PackageGeneralForm generalForm = new PackageGeneralForm();
                  if(isCore)
                  {
                      // The prefix must be applied before the help topic is read on the next line,
                      // or core components would get the plain topic.
                      generalForm.HelpTopic.PrefixName("CoreComponent");
                  }
                  this.HelpTopic = generalForm.HelpTopic.ToString();
                  generalForm.Manifest    = m;
                  // TopLevel must be false before a Form can be placed inside another control.
                  // ControlBox false removes the form's own window buttons.
                  generalForm.TopLevel    = false;
                  generalForm.ControlBox  = false;
                  this.Control = generalForm;
                  // Docking after the form becomes the page control makes it fill the whole page
                  // area.
                  generalForm.Dock = DockStyle.Fill;
                  generalForm.Show();
                  break;

              case "Dependencies":
                  PackageDependenciesForm dependenciesForm = new PackageDependenciesForm();
                  if(isCore)
                  {
                      dependenciesForm.HelpTopic.PrefixName("CoreComponent");
                  }
                  this.HelpTopic = dependenciesForm.HelpTopic.ToString();
                  dependenciesForm.Manifest   = m;
                  dependenciesForm.TopLevel   = false;
                  dependenciesForm.ControlBox = false;
                  this.Control = dependenciesForm;
                  dependenciesForm.Dock = DockStyle.Fill;
                  dependenciesForm.Show();
                  break;

              case "Defines Features":
                  PackageDefinesFeaturesForm definesFeaturesForm = new PackageDefinesFeaturesForm();
                  if(isCore)
                  {
                      definesFeaturesForm.HelpTopic.PrefixName("CoreComponent");
                  }
                  this.HelpTopic = definesFeaturesForm.HelpTopic.ToString();
                  definesFeaturesForm.Manifest    = m;
                  definesFeaturesForm.TopLevel    = false;
                  definesFeaturesForm.ControlBox  = false;
                  this.Control = definesFeaturesForm;
                  definesFeaturesForm.Dock = DockStyle.Fill;
                  definesFeaturesForm.Show();
                  break;

              case "Requires Features":
                  PackageRequiresFeaturesForm requiresFeaturesForm = new PackageRequiresFeaturesForm();
                  if(isCore)
                  {
                      requiresFeaturesForm.HelpTopic.PrefixName("CoreComponent");
                  }
                  this.HelpTopic = requiresFeaturesForm.HelpTopic.ToString();
                  requiresFeaturesForm.Manifest   = m;
                  requiresFeaturesForm.TopLevel   = false;
                  requiresFeaturesForm.ControlBox = false;
                  this.Control = requiresFeaturesForm;
                  requiresFeaturesForm.Dock = DockStyle.Fill;
                  requiresFeaturesForm.Show();
                  break;

              case "Files":
                  PackageFilesForm filesForm = new PackageFilesForm();
                  if(isCore)
                  {
                      filesForm.HelpTopic.PrefixName("CoreComponent");
                  }
                  this.HelpTopic = filesForm.HelpTopic.ToString();
                  filesForm.Manifest    = m;
                  filesForm.TopLevel    = false;
                  filesForm.ControlBox  = false;
                  this.Control = filesForm;
                  filesForm.Dock = DockStyle.Fill;
                  filesForm.Show();
                  break;
          }
      }  // AddOnPropertyPage
      
      /// <summary>
      /// Builds a conflicts page from the four conflict sets instead of from a manifest, so no
      /// title switch is involved.
      /// </summary>
      public AddOnPropertyPage(RequirementConflicts rc, FileNameConflicts fnc, FeatureConflicts fc, IMConflicts imc, string pageName)
      {
          this.Title     = pageName;

          ConflictsForm form = new ConflictsForm(true);
          form.TopLevel    = false;
          form.ControlBox  = false;
          this.Control = form;
          form.Dock = DockStyle.Fill;
          // The conflict sets are handed over after the form is attached and docked, then the help
          // topic is taken from the form as a full path.
          form.SetConflicts(rc, fnc, fc, imc);
          this.HelpTopic = form.HelpTopic.FullPath;
          form.Show();
      }  // AddOnPropertyPage

      protected override void OnInitialize()
      {
          base.OnInitialize();
          // Runs after base initialization, once the page belongs to its sheet. It relabels the
          // sheet's Cancel button as Close, so the user is offered closing rather than cancelling.
          this.ParentSheet.CancelToClose();
      }
  }  // AddOnPropertyPage
}  // namespace CalbeLorAdmin.MMCSnapIn
