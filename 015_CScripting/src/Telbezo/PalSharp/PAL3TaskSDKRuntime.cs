/*
 * Declares callback delegates that give the scripting host together with debug info or an
 * activity, plus an enum of method property kinds.
 */
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.PalSharp
{
    public delegate void dDebug(PALSharpScriptingHost host, object info, ScriptPropertyValue[] debugParameters);
    public delegate void dExecuteActivity(PALSharpScriptingHost host, IActivity activity, object[] debugParameters);
}

namespace Telbezo.PalSharp.Methods
{
    public enum MethodPropertyTypes
    {
        Tray,
        Vial,
        Agitator,
        Injector,
        Signal,
        Module,
        Tool,
        Quantity,
        Int,
        Bool,
        Double,
        String,
        Enum
    }
}
