using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl {
  /// <summary>
  /// <b>The configuration of the MethodEditor.</b><br/>
  /// This class contains all values to change the behaviour of the MethodEditor.
  /// </summary>
  /// <remarks>
  /// Use always <see cref="UserControlDataPacket"/> to obtain an instance of this class<br/>
  /// </remarks>
  [Obsolete("Not supported in this release. Experimental only")]
  public sealed class MethodEditorConfiguration : OfflineControlConfiguration {

    /// <summary>
    /// Initializes a new instance of the <see cref="MethodEditorConfiguration"/> class.
    /// </summary>
    public MethodEditorConfiguration()
      : base(ControlType.MethodEditor) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MethodEditorConfiguration"/> class.
    /// </summary>
    /// <param name="offlineDataPacket">The packet containing all initialization data.</param>
    /// <remarks>
    /// This class serves as parser for the data contained in <paramref name="offlineDataPacket"/>. The given instance is always updated by the UserControl
    /// until it is destroyed. <br/>
    /// See the documentation of <see cref="UserControlDataPacket"/> to obtain it correctly.
    /// </remarks>
    public MethodEditorConfiguration(UserControlDataPacket offlineDataPacket)
      : base(offlineDataPacket) {
      // MethodData must be present as a byte array; the cast throws if it is missing or of another
      // type. Its contents are unpacked into Parameters by ApplyParameters.
      var methodData = (byte[])Parameters["MethodData"];
      var bundle = SerializableDictionary.FromByteArray(methodData);
      base.ApplyParameters(bundle);
    }


    /// <summary>
    /// This method is called everytime, before the control is bound. Check the input values for validity. Please note, that the framework does already
    /// check for all values to be present, so those checks are not required any more.
    /// </summary>
    /// <exception cref="System.ArgumentException">might be thrown if a parameter has the wrong type.</exception>
    /// <exception cref="System.InvalidOperationException">Is thrown if a parameter state is not valid.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Is thrown if a parameter is invalid.</exception>
    /// <exception cref="ArgumentException">Is thrown to indicate a wrong parameter value</exception>
    public override void ValidateParameters() {
    }

    /// <summary>
    /// <see cref="ControlConfigurationWithData.ProvideControlDataFilter" />
    /// </summary>
    protected override IEnumerable<MachineObjectReference> ProvideControlDataFilter() {
      // No machine objects are needed by this editor, so the data filter is always empty.
      return new List<MachineObjectReference>();
    }


    /// <summary>
    /// Serializes the <see cref="MethodParameters"/> and <see cref="MethodValues"/>
    /// </summary>
    /// <returns>The datapacket representing the current results</returns>
    public override UserControlDataPacket SaveResult() {
      var bundle = new SerializableDictionary();
      bool dataExists = false;
      // Definitions are moved into the bundle and removed from Parameters so they are sent only
      // once, inside MethodData.
      if (Parameters.ContainsKey("MethodDefinitions")) {
        bundle["MethodDefinitions"] = MethodParameters.ToList();
        dataExists = true;
        Parameters.Remove("MethodDefinitions");
      }
      if (Parameters.ContainsKey("MethodValues")) {
        dataExists = true;
        // The model is asked to save first so MethodValues holds the current edits before they are
        // copied.
        OnSaveModel(EventArgs.Empty);
        // Values are copied into a new dictionary because the live one is cleared on the next
        // line.
        bundle["MethodValues"] = new Dictionary<string, object>(MethodValues);
        ((System.Collections.IDictionary)Parameters["MethodValues"]).Clear();
        Parameters.Remove("MethodValues");
        Parameters["MethodData"] = bundle.ToByteArray();
        // This branch returns through SaveResult(false) instead of base.SaveResult(); when only
        // definitions exist, the branch below packs them and falls through to the base call.
        return SaveResult(false);
      }
      else if (dataExists) {
        Parameters["MethodData"] = bundle.ToByteArray();
      }
      return base.SaveResult();
    }

    /// <summary>
    /// Gets an enumerator for all method paramter definitions.
    /// </summary>
    public IEnumerable<IParameterDescription> MethodParameters {
      get {
        // Items are cast one by one, so a wrong element type throws only when the enumeration
        // reaches it.
        foreach (object def in ((System.Collections.IEnumerable)Parameters["MethodDefinitions"])) {
          yield return (IParameterDescription)def;
        }
      }
    }

    /// <summary>
    /// Gets an IDictionary containing the method parameter values.
    /// </summary>
    public IDictionary<string, object> MethodValues {
      get {
        return ((IDictionary<string, object>)Parameters["MethodValues"]);
      }
    }

    /// <summary>
    /// Gets the name of the method.
    /// </summary>
    public string MethodName {
      get {
        return (string)Parameters["MethodName"];
      }
      internal set {
        Parameters["MethodName"] = value;
      }
    }
  }

}
