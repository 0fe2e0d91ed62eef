/*
 * Tests of the generator schema tools. A sample Component.xml next to the test assembly is read,
 * written back out in several forms and checked against its schema, then run through
 * ValidateComponent. Each validation test starts from a fresh Load, because the tests expect
 * ValidateComponent to remove items when its flags ask for it. With the first flag set, dangling
 * menu items are dropped. With the second set, unused targets and features are dropped. The
 * default call throws with the exact messages asserted here.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using CalbeLorAdmin.GeneratorSchema;
using Sage.Common.Contracts;
using Xunit;

namespace CalbeLorAdmin.GeneratorSchema.Tests
{
    public class GeneratorSchemaToolsTests
    {
        /// <summary>
        /// Component.xml and the files it lists are read from the folder the test assembly runs in.
        /// </summary>
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string ComponentPath = Path.Combine(Dir, "Component.xml");

        /// <summary>
        /// Makes each file's relative Path absolute under Dir, so the checks that look for files on
        /// disk find the sample files; plain Deserialize, as in the round-trip test, leaves the
        /// paths relative.
        /// </summary>
        static Component Load()
        {
            Component c = GeneratorSchemaTools.Deserialize(ComponentPath);
            foreach (var f in c.Files)
                f.Path = Path.Combine(Dir, f.Path);
            return c;
        }

        [Fact]
        public void Component_round_trips_through_path_stream_and_document()
        {
            Component c = GeneratorSchemaTools.Deserialize(ComponentPath);
            var folder = (MenuFolder)c.Menus.Single();
            Assert.Equal(3, folder.MenuFolders.Count);
            Assert.Equal("b1000000-0000-0000-0000-000000000001", ((MenuItem)folder.MenuFolders[0]).TargetGuid);
            Assert.Equal(TargetType.Workspace, c.Targets[1].Type);
            Assert.True(c.DataSources[0].UseCompanyConnectionString);
            Assert.Equal(FileType.ReportFile, c.Files[1].Type);

            // bytes -> stream, bytes -> XmlDocument, string: each reads back the same component
            c.Files.Add(new ModelExtensionFile { Path = "Orders.ext.xml", Type = FileType.DataModelExtension, DataModel = "OrdersModel" });
            // The ModelExtensionFile added first checks that the subtype and its DataModel survive
            // every route: Files[2] is read back as a ModelExtensionFile at the end.
            byte[] data = GeneratorSchemaTools.SerializeToArray(c);
            Component fromStream = GeneratorSchemaTools.Deserialize(new MemoryStream(data));
            var xdoc = new XmlDocument();
            xdoc.Load(new MemoryStream(data));
            Component fromDoc = GeneratorSchemaTools.Deserialize(xdoc);
            // The three routes are compared as serialized strings rather than as objects; the text
            // from the XmlDocument route is the reference.
            string xml = GeneratorSchemaTools.Serialize(fromDoc);

            Assert.Equal(xml, GeneratorSchemaTools.Serialize(fromStream));
            Assert.Equal(xml, GeneratorSchemaTools.Serialize(c));
            Assert.Equal("Order workspace", ((MenuItem)((MenuFolder)((MenuFolder)fromDoc.Menus[0]).MenuFolders[2]).MenuFolders[0]).Name);
            Assert.Equal("Sales", fromStream.Files[1].RelativeDeploymentPath);
            Assert.Equal("OrdersModel", ((ModelExtensionFile)fromStream.Files[2]).DataModel);
        }

        [Fact]
        public void Schema_rejects_an_unknown_attribute()
        {
            // Renaming GroupPath to Group breaks the schema; the exception may come wrapped, so
            // the inner exception is checked when there is one.
            string xml = System.IO.File.ReadAllText(ComponentPath).Replace("GroupPath=", "Group=");
            var ex = Assert.ThrowsAny<Exception>(() =>
                GeneratorSchemaTools.Deserialize(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml))));
            Assert.IsType<XmlSchemaValidationException>(ex.InnerException ?? ex);
        }

        [Fact]
        public void Valid_component_gives_no_comment_but_unused_report_target_is_kept()
        {
            Component c = Load();
            // With the second flag set, the valid sample gives no comments and still keeps all
            // three targets, including the report target no menu uses.
            Assert.Empty(GeneratorSchemaTools.ValidateComponent(c, false, true));
            Assert.Equal(3, c.Targets.Count);
        }

        [Fact]
        public void Duplicate_guids_are_refused()
        {
            Component c = Load();
            var folder = (MenuFolder)c.Menus[0];
            // A folder and, below, an item that reuse a Guid both give the same "Menu … already
            // exists." message, so folders and items share one Guid check.
            c.Menus.Add(new MenuFolder { Guid = folder.Guid, Name = "Copy" });
            var ex = Assert.Throws<Exception>(() => GeneratorSchemaTools.ValidateComponent(c));
            Assert.Equal("Menu " + folder.Guid + " already exists.", ex.Message);

            // two items with one Guid
            c = Load();
            folder = (MenuFolder)c.Menus[0];
            var item = (MenuItem)folder.MenuFolders[0];
            folder.MenuFolders.Add(new MenuItem { Guid = item.Guid, Name = "Copy", TargetGuid = item.TargetGuid });
            ex = Assert.Throws<Exception>(() => GeneratorSchemaTools.ValidateComponent(c));
            Assert.Equal("Menu " + item.Guid + " already exists.", ex.Message);

            // two data sources with one name
            c = Load();
            // The sample already has a data source named Orders, so adding a second one gives the
            // duplicate-name error.
            c.DataSources.Add(new DataSource { Name = "Orders" });
            ex = Assert.Throws<Exception>(() => GeneratorSchemaTools.ValidateComponent(c));
            Assert.Equal("Data source 'Orders' already exists.", ex.Message);
        }

        [Fact]
        public void Dangling_menu_target_is_refused_or_removed_when_asked()
        {
            Component c = Load();
            var folder = (MenuFolder)c.Menus[0];
            string missing = "b1000000-0000-0000-0000-0000000000ff";
            folder.MenuFolders.Add(new MenuItem { Guid = Guid.NewGuid().ToString(), Name = "Lost", TargetGuid = missing });
            var ex = Assert.Throws<Exception>(() => GeneratorSchemaTools.ValidateComponent(c));
            Assert.Equal("Target " + missing + " not found.", ex.Message);

            // With the first flag set, the dangling item is removed instead of throwing; the test
            // checks only that 'Lost' is gone.
            GeneratorSchemaTools.ValidateComponent(c, true, false);
            Assert.DoesNotContain(folder.MenuFolders, m => m.Name == "Lost");

            // a target whose feature is missing
            c = Load();
            // A target pointing at an unknown feature Guid is refused by the default call.
            c.Targets[2].FeatureGuid = "c1000000-0000-0000-0000-0000000000ff";
            ex = Assert.Throws<Exception>(() => GeneratorSchemaTools.ValidateComponent(c));
            Assert.Equal("Feature c1000000-0000-0000-0000-0000000000ff not found.", ex.Message);
        }

        [Fact]
        public void Unreferenced_menu_targets_and_features_are_reported_or_removed()
        {
            Component c = Load();
            ((MenuFolder)c.Menus[0]).MenuFolders.RemoveAt(0);
            c.Features.Add(new Feature { Name = "Spare", Guid = "c1000000-0000-0000-0000-000000000002" });

            var comments = GeneratorSchemaTools.ValidateComponent(c, false, false);
            Assert.Equal(new[] {
                "Target b1000000-0000-0000-0000-000000000001 'Order entry' is not used in the menus.",
                "Feature c1000000-0000-0000-0000-000000000002 'Spare' is not used by any target." }, comments);
            Assert.Equal(3, c.Targets.Count);

            // The same two comments come back, and now 'Order entry' and 'Spare' are removed,
            // leaving two targets and one feature.
            comments = GeneratorSchemaTools.ValidateComponent(c, false, true);
            Assert.Equal(2, comments.Count);
            Assert.Equal(new[] { "Order workspace", "Order list" }, c.Targets.Select(t => t.Name));
            Assert.Single(c.Features);
        }

        [Fact]
        public void Missing_or_duplicate_files_and_empty_component()
        {
            Component c = Load();
            // The message names the file and its type, which shows that the sample already
            // includes Component.xml as a WorkspaceFile.
            c.Files.Add(new GeneratorSchema.File(ComponentPath, FileType.WorkspaceFile));
            var ex = Assert.Throws<Exception>(() => GeneratorSchemaTools.ValidateComponent(c));
            Assert.Equal("File 'Component.xml' of type WorkspaceFile is included more than once.", ex.Message);

            // The duplicate added above is still there, and the assertion checks only the "File '"
            // prefix, so it does not fix which of the two file errors is raised.
            c.Files[2].Path = Path.Combine(Dir, "none.xml");
            ex = Assert.Throws<Exception>(() => GeneratorSchemaTools.ValidateComponent(c));
            Assert.StartsWith("File '", ex.Message);

            // A new, empty Component gives this single comment rather than throwing.
            Assert.Equal(new[] { "The component is empty." }, GeneratorSchemaTools.ValidateComponent(new Component(), false, false));
        }

        [Theory]
        [InlineData(FileType.WorkspaceFile, null, "Workspaces/Workspace/a.xml")]
        [InlineData(FileType.ReportFile, "Sales", "Reporting/Report/Sales/a.xml")]
        [InlineData(FileType.DefaultReport, null, "Reporting/Defaults/a.xml")]
        [InlineData(FileType.UniversalAssembly, "Sales", "Assemblies/Both/a.xml")]
        [InlineData(FileType.ExcelWorkbookSchemaFile, null, "excelreporting/schema/a.xml")]
        [InlineData(FileType.JavaScript, null, "Js/a.xml")]
        [InlineData(FileType.DBScript, null, "a.xml")]
        public void StoragePath_maps_file_types_to_folders(FileType type, string relative, string expected)
        {
            // As these cases show, the folder comes from the file type, RelativeDeploymentPath is
            // added for report files and universal assemblies, and only the file name is kept from
            // Path ("src" is dropped); the expected paths use '/' and are converted to the
            // platform's separator.
            var f = new GeneratorSchema.File(Path.Combine("src", "a.xml"), type) { RelativeDeploymentPath = relative };
            Assert.Equal(expected.Replace('/', Path.DirectorySeparatorChar), f.StoragePath);
        }
    }
}
