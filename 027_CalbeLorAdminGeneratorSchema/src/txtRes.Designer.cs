using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace CalbeLorAdmin.GeneratorSchema
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode()]
    internal class txtRes
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal txtRes()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("CalbeLorAdmin.GeneratorSchema.txtRes", typeof(txtRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string DataModelExist
        {
            get { return ResourceManager.GetString("DataModelExist", resourceCulture); }
        }

        internal static string DataSourceExist
        {
            get { return ResourceManager.GetString("DataSourceExist", resourceCulture); }
        }

        internal static string DataSourceNonExists
        {
            get { return ResourceManager.GetString("DataSourceNonExists", resourceCulture); }
        }

        internal static string DuplicateFile
        {
            get { return ResourceManager.GetString("DuplicateFile", resourceCulture); }
        }

        internal static string EmptyComponent
        {
            get { return ResourceManager.GetString("EmptyComponent", resourceCulture); }
        }

        internal static string FeatureHasNoReference
        {
            get { return ResourceManager.GetString("FeatureHasNoReference", resourceCulture); }
        }

        internal static string FeatureHasNoReferenceDeleted
        {
            get { return ResourceManager.GetString("FeatureHasNoReferenceDeleted", resourceCulture); }
        }

        internal static string FileDoesNotExist
        {
            get { return ResourceManager.GetString("FileDoesNotExist", resourceCulture); }
        }

        internal static string MenuFolderExists
        {
            get { return ResourceManager.GetString("MenuFolderExists", resourceCulture); }
        }

        internal static string MenuItemNoTarget
        {
            get { return ResourceManager.GetString("MenuItemNoTarget", resourceCulture); }
        }

        internal static string NoFeature
        {
            get { return ResourceManager.GetString("NoFeature", resourceCulture); }
        }

        internal static string NoTarget
        {
            get { return ResourceManager.GetString("NoTarget", resourceCulture); }
        }

        internal static string TargetHasNoReference
        {
            get { return ResourceManager.GetString("TargetHasNoReference", resourceCulture); }
        }

        internal static string TargetHasNoReferenceDeleted
        {
            get { return ResourceManager.GetString("TargetHasNoReferenceDeleted", resourceCulture); }
        }
    }
}
