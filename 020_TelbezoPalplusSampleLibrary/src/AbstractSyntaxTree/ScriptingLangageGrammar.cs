namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ScriptingLangageGrammar {
        /// <summary>
        /// Filled lazily by the ResourceManager getter on first access and then reused.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null means lookups follow the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ScriptingLangageGrammar() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die in dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The check and the assignment are not locked, so two threads may each build a
                // manager; either one is usable, and the last write wins.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The name must match the embedded resource name; if the resource is renamed,
                    // every lookup through this class fails.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.ScriptingLangageGrammar", typeof(ScriptingLangageGrammar).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen
        ///   Threads für alle Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Setting this affects every lookup made through this class, not just the
                // caller's.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource des Typs System.Byte[].
        /// </summary>
        internal static byte[] ScriptingLanguage {
            get {
                // Casts to byte[] without checking; a missing entry comes back as null rather than
                // throwing.
                object obj = ResourceManager.GetObject("ScriptingLanguage", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
