/*
 * Kinds of container control; data packets store the value as a single byte.
 */
namespace Telbezo.Palplus.Integration.Driver.Controls
   {
   public enum ControlType
      {
      TrayContainer = 1,
      ToolContainer = 2,
      SyringeExchangeContainer = 3,
      MethodEditorContainer = 4
      }
   }
