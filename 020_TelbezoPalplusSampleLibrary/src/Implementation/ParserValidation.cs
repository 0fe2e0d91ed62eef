/*
 * Three ParserValidator subclasses each hand a name and script to the base, then build a
 * ParserEnvironment bound to themselves with a new ErrorLogger and MachineObjectDataCache;
 * ModuleProcedure wraps its script in module lines first.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{


    internal class Procedure : ParserValidator, IProcedure
    {
        public Procedure(string name, string script) : base(name, script)
        {
            parserEnvironment = new ParserEnvironment(this, new ErrorLogger(), new MachineObjectDataCache(), null, null, null);
        }

        /// <summary>
        /// Returns the script unchanged, so no expansion is applied.
        /// </summary>
        protected override string DoScriptExpansions(string script)
        {
            return script;
        }
    }

    internal class ModuleProcedure : Procedure
    {
        public ModuleProcedure(string moduleName, string script)
            : base(moduleName, "module " + moduleName + "\r\n" + script + "\r\n" + "end")
        {
            // Replaces the environment that the Procedure constructor already set.
            parserEnvironment = new ParserEnvironment(this, new ErrorLogger(), new MachineObjectDataCache(), null, null, null);
        }
    }

    internal class Method : ParserValidator, IMethod
    {
        /// <summary>
        /// Delegates with an empty description.
        /// </summary>
        public Method(string name, string script) : this(name, script, string.Empty)
        {
        }

        public Method(string name, string script, string description)
            : base(name, script, description)
        {
            parserEnvironment = new ParserEnvironment(this, new ErrorLogger(), new MachineObjectDataCache(), null, null, null);
        }

        protected override string DoScriptExpansions(string script)
        {
            return script;
        }
    }
}
