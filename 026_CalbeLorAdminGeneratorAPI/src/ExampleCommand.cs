/*
 * Builds a fixed sample Component in memory, serializes it with GeneratorSchemaTools and logs the
 * XML line by line, to show the shape of a component file. The sample has one root folder holding
 * a sub-folder and an item, two features, two targets, two data sources and one data model.
 * Validate accepts any parameters, since nothing is read from them.
 */
using System;
using System.Collections.Generic;

using CalbeLorAdmin.Util.Console;
using CalbeLorAdmin.GeneratorSchema;
using CalbeLorAdmin.GeneratorAPI;

namespace CalbeLorAdmin.GeneratorAPI
{
    public sealed class ExampleCommand : BaseConsoleCommand, IConsoleCommand
    {
        #region IConsoleCommand Members

        public string Info
        {
            get
            {
                return "show example of XML Component file";
            }
        }

        public string Description
        {
            get
            {
                return "Show example of XML Component file";
            }
        }

        public string Name
        {
            get
            {
                return "example";
            }
        }

        public bool Validate(ConsoleParametersList parameters)
        {
            return true;
        }

        public void Execute(ConsoleParametersList parameters)
        {
            Component comp = new Component();
            comp.Menus = new List<MenuElement>();

            MenuFolder folder = new MenuFolder();
            // Every GUID is generated anew on each run, so the output differs between runs and
            // references such as MoveToGuid, TargetGuid and FeatureGuid don't match other elements
            // in the sample.
            folder.Guid = Guid.NewGuid().ToString();
            folder.Icon = "Icons/salesLedger.gif";
            folder.MoveToGuid = Guid.NewGuid().ToString();
            folder.Name = "Sales Ledger";
            folder.Dashboard = "Sales Ledger";
            folder.MenuFolders = new List<MenuElement>();

            MenuFolder subFolder = new MenuFolder();
            subFolder.Guid = Guid.NewGuid().ToString();
            subFolder.Icon = "icons/Folder.gif";
            subFolder.MoveToGuid = Guid.NewGuid().ToString();
            subFolder.Name = "Test folder";
            subFolder.MenuFolders = new List<MenuElement>();


            // The sub-folder is added before the item, so it comes first among the root folder's
            // children, and its empty child list is serialized too.
            folder.MenuFolders.Add(subFolder);

            MenuItem item = new MenuItem();
            item.Guid = Guid.NewGuid().ToString();
            item.Icon = "Icons/SA.gif";
            item.Name = "Enter New Account";
            item.TargetGuid = Guid.NewGuid().ToString();
            item.Dashboard = "Excel Integration";

            folder.MenuFolders.Add(item);

            comp.Menus.Add(folder);

            comp.Features = new List<Feature>();

            Feature feature = new Feature();
            feature.GroupPath = "SL/Basic";
            feature.Guid = Guid.NewGuid().ToString();
            feature.Name = "Enter New Account";

            comp.Features.Add(feature);

            feature = new Feature();
            feature.GroupPath = "SL/Advanced";
            feature.Guid = Guid.NewGuid().ToString();
            feature.Name = "System Settings";

            comp.Features.Add(feature);

            comp.Targets = new List<Target>();
            Target target = new Target();
            target.Action = "akcja";
            target.Description = "";
            target.FeatureGuid = Guid.NewGuid().ToString();
            target.Guid = Guid.NewGuid().ToString();
            target.Launcher = "lau";
            target.Name = "tname";
            target.Type = Sage.Common.Contracts.TargetType.FormsPage;

            comp.Targets.Add(target);

            target = new Target();
            target.Action = "akcja";
            target.Description = "desc";
            target.FeatureGuid = Guid.NewGuid().ToString();
            target.Guid = Guid.NewGuid().ToString();
            target.Launcher = "lau";
            target.Name = "tname";
            target.Type = Sage.Common.Contracts.TargetType.XmlPrint;

            comp.Targets.Add(target);

            comp.DataSources = new List<DataSource>();

            DataSource source = new DataSource();
            source.Name = "DataSource Test";
            source.ConnectionString = "Connection string";

            comp.DataSources.Add(source);

            source = new DataSource();
            source.Name = "DataSource Test 2";
            // This source sets the company connection switch instead of a connection string, the
            // other way a source can be defined.
            source.UseCompanyConnectionString = true;

            comp.DataSources.Add( source );

            comp.DataModels = new List<DataModel>();

            DataModel model = new DataModel();
            model.Name = "Data Model Test";
            // source now refers to the second data source, so the model's DataSourceName is
            // "DataSource Test 2".
            model.DataSourceName = source.Name;

            comp.DataModels.Add( model );

            string xml = GeneratorSchemaTools.Serialize(comp);

            // Splitting on newlines logs each XML line as its own information message.
            foreach (string s in xml.Split('\n'))
            {
                this.Log(LogMessageType.Information, s);
            }
        }

        #endregion        
    }
}
