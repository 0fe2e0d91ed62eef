/*
 * Converts scheduler sample objects into the XML web service types sent to the scheduler.
 * CreateScriptArray maps each sample through CreateScript. CreateScript copies the sample's names,
 * flags and method data into a ScriptType, turns the sample-list and method parameters into typed
 * parameter elements through ConvertScriptParameters, and attaches the script source as plain text
 * or encrypted data. For cached samples the source content itself is left out, while the
 * surrounding metadata is still sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Scheduler.Remote
{
    /// <summary>
    /// Factory that creates XmlObjects out of the Dto objects
    /// </summary>
    public static class XmlObjectFactory
    {

        /// <summary>
        /// Creates an array of type ScriptType out of the given samples.
        /// </summary>
        /// <param name="samples">A collection containting the samples,which will be converted</param>
        /// <returns>An array of a PalLib-conform scripts.</returns>
        public static ScriptType[] CreateScriptArray(IEnumerable<ISample> samples)
        {
            // The output keeps the input order, with one script per sample. An empty sequence
            // yields an empty array, and an exception from any sample stops the whole conversion.
            List<ScriptType> list = new List<ScriptType>();
            foreach (ISample sample in samples)
            {
                list.Add(CreateScript(sample));
            }
            return list.ToArray();
         }

        /// <summary>
        /// Creates a ScriptType-instance out of the given sample
        /// </summary>
        /// <param name="sample">The sample which will be converted</param>
        /// <returns>A PalLib-conform sample</returns>
        public static ScriptType CreateScript(ISample sample)
        {
            ScriptType script = new ScriptType();
            script.SampleParameters = new ScriptTypeSampleParameters();
            // Both parameter lists go through the same conversion, so the same rules for skipped
            // and null values apply to each.
            script.SampleParameters.Items = ConvertScriptParameters(sample.Script.SampleListParameters);
            script.MethodParameters = new ScriptTypeMethodParameters();
            script.MethodParameters.Items = ConvertScriptParameters(sample.Script.MethodParameters);

            // Scripts without a return value send an empty type name rather than null.
            string scriptReturnValue = sample.Script.ReturnValueType.HasReturnValue()
                ? sample.Script.ReturnValueType.GetScriptText()
                : string.Empty;

            script.scriptName = sample.Name;
            script.displayName = sample.DisplayName;
            // The kind is always sent as the text of ScriptKind.Sample, and methodVersion is
            // always empty, whatever the sample holds.
            script.scriptType = ScriptKind.Sample.ToString();
            script.methodName = sample.Script.MethodName;
            script.methodVersion = string.Empty;
            script.methodHash = sample.Script.MethodHash;
            script.containsOnlyMethod = sample.ContainsOnlyMethod;
            script.containsOnlyMethodHash = sample.ContainsOnlyMethodHash;
            script.returnValueTypeName = scriptReturnValue;
            script.hasToWaitForChromatographBeforeStart = sample.HasToWaitForChromatographBeforeStart;
            script.hasToWaitForCdsBeforeStart = sample.HasToWaitForCdsBeforeStart;

            // This check runs after the parameters and metadata have been filled in, so a failure
            // in those steps surfaces before the missing-source error.
            if (sample.Script.Source == null)
            {
                throw new InvalidOperationException("ScriptSource may not be null.");
            }
            else if (sample.Script.Source is PlainTextScriptSource)
            {
                string data = string.Empty;
                // A cached sample sends an empty text, so only the metadata reaches the service;
                // otherwise the full plain text is copied.
                if (!sample.IsCached)
                {
                    data = ((PlainTextScriptSource)sample.Script.Source).Data;
                }
                script.ScriptSource = new PlainTextSourceCodeType { Data = data };
            }
            else if (sample.Script.Source is EncryptedScriptSource)
            {
                EncryptedData data = ((EncryptedScriptSource)sample.Script.Source).Data;
                // A cached sample sends a one-byte array in place of the encrypted data. The key
                // identifiers, signatures, hash and session key are still copied from the source.
                byte[] scriptdata = new byte[1];
                if (!sample.IsCached)
                {
                    scriptdata = data.Data;
                }

                script.ScriptSource = new EncryptedSourceCodeType
                {
                    keyId = data.EncryptionInfo.KeyId,
                    encryptionKeyType = data.EncryptionInfo.EncryptionKeyType,
                    encryptionKeyVersion = data.EncryptionInfo.EncryptionKeyVersion,
                    signatureKeyVersion = data.EncryptionInfo.SignatureKeyVersion,
                    Data = scriptdata,
                    DataSignature = data.DataSignature,
                    Hash = data.EncryptedHash,
                    HashSignature = data.EncryptedHashSignature,
                    SessionKey = data.EncryptedSessionKey,
                    SessionKeySignature = data.SessionKeySignature
                };
            }

            // The entry point comes from the generic source and is set on whichever source element
            // was chosen above.
            script.ScriptSource.entryPoint = sample.Script.Source.EntryPoint;

            return script;
        }

        /// <summary>
        /// Dispatches on the exact runtime type of each value, so subclasses of the listed types do
        /// not match. Values of any other type, such as long or decimal, are left out without
        /// error. For example, the values 5, 5L and null produce two elements: an int parameter and
        /// a reference parameter with no reference. Order is kept for the values that are
        /// converted.
        /// </summary>
        private static ParameterType[] ConvertScriptParameters(IEnumerable<IScriptParameter> dtoSampleParameters)
        {
            List<ParameterType> parameters = new List<ParameterType>();
            foreach (IScriptParameter param in dtoSampleParameters)
            {
                // A null value becomes a reference parameter whose Reference is null, so null is
                // sent as an empty reference rather than dropped.
                if (param.Value == null)
                {
                    ReferenceParameterType referenceParam = new ReferenceParameterType();
                    referenceParam.name = param.Name;
                    referenceParam.Reference = null;

                    parameters.Add(referenceParam);
                }
                else if (param.Value.GetType().Equals(typeof(int)))
                {
                    IntParameterType intParam = new IntParameterType();
                    intParam.name = param.Name;
                    // Only a boxed int matches; a boxed short or long does not and is skipped.
                    intParam.value = (int)param.Value;

                    parameters.Add(intParam);
                }
                else if (param.Value.GetType().Equals(typeof(float)))
                {
                    FloatParameterType floatParam = new FloatParameterType();
                    floatParam.name = param.Name;
                    floatParam.value = (float)(param.Value);

                    parameters.Add(floatParam);
                }
                else if (param.Value.GetType().Equals(typeof(double)))
                {
                    // A double is sent with a unit only when HasUnit is true, and the unit text is
                    // taken from the parameter itself.
                    if (param.HasUnit)
                    {
                        DoubleUnitParameterType doubleUnitParam = new DoubleUnitParameterType();
                        doubleUnitParam.name = param.Name;
                        doubleUnitParam.value = (double)param.Value;
                        doubleUnitParam.unit = param.Unit;

                        parameters.Add(doubleUnitParam);
                    }
                    else
                    {
                        DoubleParameterType doubleParam = new DoubleParameterType();
                        doubleParam.name = param.Name;
                        doubleParam.value = (double)param.Value;

                        parameters.Add(doubleParam);
                    }
                }
                else if (param.Value.GetType().Equals(typeof(bool)))
                {
                    BooleanParameterType boolParam = new BooleanParameterType();
                    boolParam.name = param.Name;
                    boolParam.value = (bool)(param.Value);
                    parameters.Add(boolParam);
                }
                else if (param.Value.GetType().Equals(typeof(string)))
                {
                    StringParameterType stringParam = new StringParameterType();
                    stringParam.name = param.Name;
                    stringParam.value = (string)(param.Value);
                    parameters.Add(stringParam);
                }
                else if (param.Value.GetType().Equals(typeof(MachineObjectPath)))
                {
                    MachineObjectPathParameterType PathParam = new MachineObjectPathParameterType();
                    PathParam.name = param.Name;
                    MachineObjectPath objectPath = param.Value as MachineObjectPath;
                    // The path is sent in its escaped string form.
                    PathParam.value = objectPath.ToEscapedString();
                    parameters.Add(PathParam);
                }
                else if (param.Value.GetType().Equals(typeof(MachineObjectReference)))
                {
                    ReferenceParameterType referenceParam = new ReferenceParameterType();
                    referenceParam.name = param.Name;
                    MachineObjectReference reference = (MachineObjectReference)(param.Value);
                    referenceParam.Reference = new ReferenceType();
                    referenceParam.Reference.descriptionName = reference.DescriptionName;
                    referenceParam.Reference.name = reference.ObjectName;
                    // The object id is sent as its ToString text, alongside the description and
                    // object names.
                    referenceParam.Reference.objectId = reference.ObjectId.ToString();

                    parameters.Add(referenceParam);
                }
                else if (param.Value.GetType().Equals(typeof(Quantity)))
                {
                    DoubleUnitParameterType doubleUnitParam = new DoubleUnitParameterType();
                    doubleUnitParam.name = param.Name;
                    // A Quantity is sent in the same double-with-unit element as a double with
                    // HasUnit, using its ValueUnit number and its unit symbol, so HasUnit is not
                    // consulted here.
                    doubleUnitParam.value = ((Quantity)param.Value).ValueUnit;
                    doubleUnitParam.unit = ((Quantity)param.Value).Unit.UnitSymbol;

                    parameters.Add(doubleUnitParam);
                }
            }
            return parameters.ToArray();
        }
    }
}
