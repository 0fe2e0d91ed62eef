using System;
using Agilent.ChemStation.Util.PluginServices;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Agilent.ChemStation.Util.CpProxyLib;

#if !COMPILEAGILENT
using Agilent.ChemStation.hpcoreApi;    // for ChemStation API access
#endif

namespace JaldaVo.ChemstationControl
{
    [PluginAttribute("ContainerMigrationCommandProvider", "Provides automation access to the container migration code. Usage: MigrateToDataContainer \"c:\\chem32\\1\\Sequence\\Exptest.s\",\"c:\\chem32\\1\\methods\",\"c:\\chem32\\1\\data\",\"C:\\chem32\\1\\data\\exp18feba\"", 1, 0)]
    public class MigrationCommandProvider: ICommandPlugin
    {
        static readonly String migrationCmdName = "MigrateToDataContainer";
        const string strMigrPattern = "*migrat*.dll";

        private Type mDlgType;
        private CmdHandler mCmdHandler;                // for command reception
        private HpCore mHPCore;                        // for API services, and for installing the command handler

        #region ICommandPlugin interface members
        /// <summary>
        /// called when plugin is instantiated
        /// </summary>
        public void Install()
        {
            System.Diagnostics.Trace.WriteLine("Container migration command provider plugin loaded...");
            bool DlgAvailable = MigrationDlgAvailable();
            System.Diagnostics.Trace.WriteLine((DlgAvailable ? "Could " : "Could not ") + "locate migration dialog.");
            mHPCore = HpCore.getInstance();
            if (DlgAvailable)
            {
                CmdList cmdlist = new CmdList();

                // command arguments:
                CmdParamList parameters = new CmdParamList();
                parameters += new CmdParam("SeqTemplate", CmdParamType.cpString);
                parameters += new CmdParam("MethodPath", CmdParamType.cpString);
                parameters += new CmdParam("DataPath", CmdParamType.cpString);
                parameters += new CmdParam("ContainerPath", CmdParamType.cpString);

                cmdlist += new CmdCommand(migrationCmdName, parameters, 0);

                // create and install command handler
                mCmdHandler = new CmdHandler(mHPCore.hCpMain, cmdlist);
                mCmdHandler.OnCommand += TheCmdHandler;
                mCmdHandler.Install();
            }

            // make it known to whomever cares...
            using (CpProxy proxy = mHPCore.MainCpProxy())
                proxy.SetVarNumber("MigrationPluginAvailable", DlgAvailable ? 1 : 0);
        }

        private bool MigrationDlgAvailable()
        {
            try
            {
                mDlgType = TryToFindMigrationDlgType();
                return (mDlgType != null);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(String.Format("Could not load migration dialog: {0}", e.Message));
                return false;
            }
        }

        private static void DumpLogToDesktop(System.Collections.Generic.List<String> searchLog)
        {
            using (StreamWriter dumpfile = new StreamWriter(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "CS_MigrationPlugin.log")))
            {
                searchLog.ForEach((string someText) => dumpfile.WriteLine(someText));
            }
        }
        
        private static System.Type TryToFindMigrationDlgType()
        {
            var searchLog = new System.Collections.Generic.List<String>();

            // a fine idea. but for the reasons documented at http://msdn.microsoft.com/en-us/library/system.reflection.assembly.getreferencedassemblies.aspx
            Assembly.GetExecutingAssembly().GetReferencedAssemblies();  
            var AssemblyNames = new System.Collections.Generic.List<AssemblyName>();
            foreach (System.Reflection.AssemblyName AssemblyName in AssemblyNames)
                if (AssemblyName.FullName.ToLowerInvariant().Contains("migration"))
                    AssemblyNames.Add(AssemblyName);

            if (AssemblyNames.Count == 0)
            {
                // does not look into subfolders ;)
                var basedir = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                searchLog.Add("No migration candidate in referenced assemblies, looking in " + basedir);
                DirectoryInfo d = new DirectoryInfo(basedir);
                FileInfo[] Files = d.GetFiles(strMigrPattern);
                if (Files.Length > 0)
                    foreach (var myFile in Files)
                    {
                        searchLog.Add("Checking assembly " + myFile.Name);
                        Assembly myAssembly = Assembly.LoadFrom(myFile.FullName);
                        searchLog.Add("Loaded assembly " + myFile.Name);
                        AssemblyNames.Add(myAssembly.GetName());
                    }
                else
                    searchLog.Add(String.Format("No matching files for {0} found.", strMigrPattern));
            }

            foreach (var AssemblyName in AssemblyNames)
            {
                searchLog.Add("Assembly " + AssemblyName.Name);
                if (AssemblyName.FullName.ToLowerInvariant().Contains("migration"))
                {
                    searchLog.Add("Looking for dlg type in " + AssemblyName);
                    // perhaps get the types
                    var loadedAssembly = Assembly.Load(AssemblyName);
                    Type[] exportedTypes = loadedAssembly.GetExportedTypes();
                    foreach (var someType in exportedTypes)
                    {
                        searchLog.Add("Checking type " + someType.Name);

                        if (someType.Name.ToLowerInvariant().Contains("parameter"))
                            if (someType.IsClass)
                                if (typeof(Form).IsAssignableFrom(someType))
                                {
                                    searchLog.Add("Candidate type " + someType.Name);
                                    ConstructorInfo ctor = someType.GetConstructor(Type.EmptyTypes);
                                    if (null != ctor) // has default ctor?
                                    {
                                        // check candidate members
                                        using (System.Windows.Forms.Form myTestForm = ctor.Invoke(null) as Form)
                                        {
                                            foreach (string controlName in new[] { "tbSequence", "tbMethod", "tbSource", "tbDestination" })
                                            {
                                                if (null == FindControl<TextBox>(myTestForm, controlName))
                                                {
                                                    var msg = String.Format("TextBox {0} not found.", controlName);
                                                    searchLog.Add(msg);
                                                    DumpLogToDesktop(searchLog);
                                                    throw new Exception(msg);
                                                }
                                            }

                                            return someType;
                                        }
                                    }
                                    else
                                        searchLog.Add(String.Format("Type {0} has no default constructor.", someType.Name));
                                }
                    }
                }
            }
            DumpLogToDesktop(searchLog);
            return null;
        }

        public void Remove()
        {
        }
        #endregion

        private object TheCmdHandler(CmdEventArgs evarg)
        {
            var cmdName = evarg.cmdName;
            if (!String.IsNullOrEmpty(cmdName))
                if (cmdName == migrationCmdName)
                    try
                    {
                        DoTheMigration(evarg);
                    }
                    catch (Exception e)
                    {
                        CmdHandler.ThrowCmdError(evarg, -1, "Error during container migration: " + e.Message);
                    }
            return "";
        }

        private void DoTheMigration(CmdEventArgs evarg)
        {
            using (var myDlg = mDlgType.GetConstructor(Type.EmptyTypes).Invoke(null) as Form)
            {
                var Sequence = evarg.cmdParamList[0].Value.ToString();
                var Methods = evarg.cmdParamList[1].Value.ToString();
                var sDataDir = evarg.cmdParamList[2].Value.ToString();
                var ContainerName = evarg.cmdParamList[3].Value.ToString();
                if (Directory.Exists(ContainerName))
                {
                    if (Directory.GetFileSystemEntries(ContainerName).Length > 0)
                        throw new System.ArgumentException("Container directory is not empty");
                }
                else
                    Directory.CreateDirectory(ContainerName);

                SetTextBox(myDlg, "tbSequence", Sequence);
                SetTextBox(myDlg, "tbMethod", Methods);
                SetTextBox(myDlg, "tbSource", sDataDir);
                var destBox = SetTextBox(myDlg, "tbDestination", ContainerName);
                var btStart = FindControl<Button>(myDlg, "btStart");
                if (null == btStart)
                    myDlg.ShowDialog();
                else
                {
                    var miBtn = myDlg.GetType().GetMethod("btStart_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (null != miBtn)
                        miBtn.Invoke(myDlg, new object[] { null, null });
                    else
                    {
                        myDlg.Show();
                        btStart.PerformClick();
                        myDlg.Hide();
                    }
                }

                // After our last glance at reflector, the migration stuff did use HandleCreated/CreateHandle which creates a DefaultWindowMessage
                // instead of Show/ShowDialog and synchronous stuff, resulting in this monkeybusiness to check for finished migration and error messages.
                if (null != destBox && !String.IsNullOrEmpty(destBox.Text))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("Something went wrong during migration:\r\n\"{0}\"", GetErrMsg(myDlg)), "Sequence Container Migration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    myDlg.ShowDialog();
                }
            }
        }

        private static T FindControl<T>(Form dlg, string controlName) where T : Control
        {
            foreach (Control c in dlg.Controls)
                if ((c.Name == controlName) && (c is T))
                    return (T)c;
            return default(T);
        }
        
        private static TextBox SetTextBox(Form dlg, string textBoxName, string contentText)
        {
            var tb = FindControl<TextBox>(dlg, textBoxName);
            if (tb != null)
            {
                tb.Text = contentText;
                return tb;
            }
            return null;
        }

        private static string GetErrMsg(Form myDlg)
        {
            var tbResult = FindControl<TextBox>(myDlg, "tbResult");
            if (null != tbResult)
                return tbResult.Text;
            return "";
        }
    }
}
