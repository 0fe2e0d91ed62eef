/*
 * Supplies the type-selection base form with candidate target types by gathering classes that
 * derive from two named base forms, looked up from a loaded assembly, an assembly file path, or a
 * folder. Each loader runs the same two lookups and concatenates the results into one new list.
 */
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Util;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
  public partial class SelectTargetActionForm : CalbeLorAdmin.Controls.SelectTypeBaseForm
  {
     // Constants for well known object names.
    private const string SAGE_BASEFORM = @"CalbeLor.BaseForm";
    private const string SAGE_DESKTOPLIST_BASEFORM = @"Sage.Desktop.Lists.BaseDesktopListForm";

    public SelectTargetActionForm()
    {
      InitializeComponent();
    }

    protected override List<Type> LoadTypesFromAssembly(Assembly assembly)
    {
      List<Type> types = new List<Type>();
      // Matches for the first base form come first, then those for the desktop list base form, so
      // the list order follows this call order.
      types.AddRange(ReflectionHelper.GetClassImplementations(SAGE_BASEFORM, assembly, true));
      types.AddRange(ReflectionHelper.GetClassImplementations(SAGE_DESKTOPLIST_BASEFORM, assembly, true));
      return types;
    }
    protected override List<Type> LoadTypesFromAssembly(String assemblyPath)
    {
      List<Type> types = new List<Type>();
      types.AddRange(ReflectionHelper.GetClassImplementations(SAGE_BASEFORM, assemblyPath, true, false));
      types.AddRange(ReflectionHelper.GetClassImplementations(SAGE_DESKTOPLIST_BASEFORM, assemblyPath, true, false));
      return types;
    }
    protected override List<Type> LoadTypesFromAllAssemblies(string folderPath)
    {
      List<Type> types = new List<Type>();
      // Only files in the folder matching "Sage.*.dll" are searched, so other assemblies there are
      // skipped.
      types.AddRange(ReflectionHelper.GetClassImplementations(SAGE_BASEFORM, folderPath, "Sage.*.dll", true));
      types.AddRange(ReflectionHelper.GetClassImplementations(SAGE_DESKTOPLIST_BASEFORM, folderPath, "Sage.*.dll", true));
      return types;
    }
  }
}
