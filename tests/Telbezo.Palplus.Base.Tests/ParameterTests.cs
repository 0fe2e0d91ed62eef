/*
 * Tests the parameter framework. A ParameterFactory builds an IParameterDescription with a name, a
 * unit, SI bounds, a default and an optional enumeration. That description then creates Parameter
 * instances that check values against those rules. The tests cover creation from quantities in
 * display units, refusal of out-of-range or unlisted values with PalInvalidResourceException, and
 * reference options matched by object, description or capability. They also cover the XML round
 * trip of descriptions, bare values and parameters, where a parameter read back has no description
 * until CompleteDeserialization attaches one.
 */
using System.IO;
using System.Xml;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class ParameterTests
    {
        /// <summary>
        /// Each call builds a fresh description, so no test sees values changed by another.
        /// </summary>
        private static IParameterDescription<double> SpeedDescription()
        {
            // Bounds and default are SI values: 0 .. 100 mm/s, default 50 mm/s.
            var factory = new ParameterFactory<double> { Name = "Speed", Unit = UnitPool.GetUnit("mm/s"), MinValue = 0.0, MaxValue = 0.1, DefaultValue = 0.05 };
            return factory.Create();
        }

        [Fact]
        public void ParametersAreCreatedFromDescriptionsWithBoundsUnitsAndEnumerations()
        {
            IParameterDescription<double> speed = SpeedDescription();
            // 20 mm/s is 0.02 m/s, and that SI number is what Value holds. QuantityValue converts
            // it back to the description's unit, giving 20.
            Parameter<double> parameter = speed.CreateParameterFromQuantity(new Quantity(20, "mm/s"));
            Assert.Equal("Speed", parameter.Name);
            Assert.Equal(0.02, parameter.Value, 12);
            Assert.Equal(20, parameter.QuantityValue.ValueUnit, 9);
            Assert.Equal("mm/s", parameter.QuantityValue.Unit.UnitSymbol);

            // The enumeration pairs values with display names by position, so "slow" gets the name
            // "Slow".
            var modes = new ParameterFactory<string>
            {
                Name = "Mode",
                Unit = UnitPool.NoUnit,
                Enumeration = new Enumeration<string>(new[] { "fast", "slow" }, new[] { "Fast", "Slow" }),
                DefaultValue = "fast",
            }.Create();
            Assert.Equal("slow", modes.CreateParameter("slow").Value);
            Assert.Equal("Slow", modes.EnumValues.GetEnumOptionName("slow"));
        }

        [Fact]
        public void ValidationRefusesValuesOutsideBoundsAndEnumeration()
        {
            IParameterDescription<double> speed = SpeedDescription();
            // 0.2 in SI is 200 mm/s, above the 0.1 maximum.
            Assert.Throws<PalInvalidResourceException>(() => speed.CreateParameter(0.2));
            // -1 mm/s becomes -0.001 in SI before the bounds check, which puts it below the
            // minimum of 0.
            Assert.Throws<PalInvalidResourceException>(() => speed.CreateParameterFromQuantity(new Quantity(-1, "mm/s")));
            // The maximum itself is accepted, so the upper bound is inclusive.
            Parameter<double> parameter = speed.CreateParameter(0.1);
            Assert.Throws<PalInvalidResourceException>(() => parameter.Value = 0.11);
            // The refused assignment left the earlier value in place.
            Assert.Equal(0.1, parameter.Value);

            // This description has no default value, and creating it still succeeds.
            var modes = new ParameterFactory<string>
            {
                Name = "Mode",
                Unit = UnitPool.NoUnit,
                Enumeration = new Enumeration<string>(new[] { "fast", "slow" }, new[] { "Fast", "Slow" }),
            }.Create();
            // "medium" is not one of the enumeration's values.
            Assert.Throws<PalInvalidResourceException>(() => modes.CreateParameter("medium"));
        }

        [Fact]
        public void AQuantityOutsideTheBoundsIsRefused()
        {
            Parameter<double> parameter = SpeedDescription().CreateParameter(0.05);
            // 200 mm/s is 0.2 in SI, over the 0.1 bound. The quantity setter refuses it like Value
            // does and keeps 0.05.
            Assert.Throws<PalInvalidResourceException>(() => parameter.QuantityValue = new Quantity(200, "mm/s"));
            Assert.Equal(0.05, parameter.Value);
        }

        [Fact]
        public void AReferenceOptionAdmitsTheObjectItNamesOrAnObjectOfTheDescriptionItNames()
        {
            // A reference to one concrete object carries its description name, its object name and
            // a Guid.
            var rack = MachineObjectReference.FromObject("RackDescription", "Rack1", System.Guid.NewGuid());
            // There are three options: any object of VialDescription, anything with the IRack
            // capability, and Rack1 itself.
            var target = new ParameterFactory<MachineObjectReference>
            {
                Name = "Target", Unit = UnitPool.NoUnit,
                Enumeration = new Enumeration<MachineObjectReference>(
                    new[] { MachineObjectReference.FromDescription("VialDescription"), MachineObjectReference.FromCapability("IRack"), rack },
                    new[] { "Vial", "Rack", "Rack1" }),
            }.Create();
            // The object is of VialDescription, so the description option admits it.
            target.CheckValue(MachineObjectReference.FromObject("VialDescription", "Vial_Rack1_5", System.Guid.NewGuid()));
            // CheckValueObject is the untyped entry point, and it gives the same acceptance.
            target.CheckValueObject(MachineObjectReference.FromObject("VialDescription", "Vial_Rack1_6", System.Guid.NewGuid()));
            // Another rack has no option of its own: a capability option needs the machine's descriptions.
            Assert.Throws<PalInvalidResourceException>(() => target.CheckValue(MachineObjectReference.FromObject("RackDescription", "Rack2", System.Guid.NewGuid())));
            // A reference to the description itself is refused, because the description option
            // admits objects of it, not the description.
            Assert.Throws<PalInvalidResourceException>(() => target.CheckValue(MachineObjectReference.FromDescription("VialDescription")));
        }

        [Fact]
        public void DescriptionsValuesAndParametersRoundTripThroughXml()
        {
            IParameterDescription<double> speed = SpeedDescription();
            var reference = MachineObjectReference.FromObject("RackDescription", "Rack 1", System.Guid.NewGuid());
            // A reference description without options is written with an empty Enumeration element.
            IParameterDescription<MachineObjectReference> target = new ParameterFactory<MachineObjectReference>
            {
                Name = "Target", Unit = UnitPool.NoUnit,
                Enumeration = new Enumeration<MachineObjectReference>(new System.Collections.Generic.List<MachineObjectReference>(), new System.Collections.Generic.List<string>()),
            }.Create();
            // A string enumeration that allows none keeps that through the round trip.
            var mode = new Enumeration<string>(new[] { "Fast" }, new[] { "Fast" }) { IsNoneAllowed = true };
            IParameterDescription<string> modeDescription = new ParameterFactory<string> { Name = "Mode", Unit = UnitPool.NoUnit, Enumeration = mode }.Create();
            // The second parameter comes from a description without an enumeration, so any
            // reference is admitted.
            IParameter[] parameters =
            {
                speed.CreateParameter(0.03),
                new ParameterFactory<MachineObjectReference> { Name = "Target", Unit = UnitPool.NoUnit }.Create().CreateParameter(reference),
            };

            // Everything is written under one Data element in the API namespace. Each ReadXml
            // below consumes the next element, so the reads must follow the write order.
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement("Data", XmlSerialization.PalPlusApiNamespace);
                ParameterDescriptionXmlSerializer.WriteXml(writer, speed);
                ParameterDescriptionXmlSerializer.WriteXml(writer, target);
                ParameterDescriptionXmlSerializer.WriteXml(writer, modeDescription);
                // A bare value is written without a parameter around it, and it is read back by
                // its type as a Quantity.
                ParameterValueXmlSerializer.WriteXml(writer, new Quantity(2.5, "mL"));
                var serializer = new ParameterXmlSerializerApi();
                foreach (var parameter in parameters)
                {
                    serializer.WriteXml(writer, parameter);
                }
                writer.WriteEndElement();
            }

            using (var reader = XmlReader.Create(new StringReader(text.ToString()), new XmlReaderSettings { IgnoreWhitespace = true }))
            {
                reader.ReadStartElement("Data", XmlSerialization.PalPlusApiNamespace);
                // The speed description is kept so the speed parameter read later can be completed
                // with it.
                var description = (IParameterDescription<double>)ParameterDescriptionXmlSerializer.ReadXml(reader);
                Assert.Equal("Speed", description.Name);
                Assert.Equal("mm/s", description.Unit.UnitSymbol);
                // Bounds come back in SI, so the maximum reads 0.1 and not 100.
                Assert.Equal(0.1, description.MaxValue, 12);
                Assert.Equal(0.05, description.DefaultValue, 12);
                Assert.Equal("Target", ParameterDescriptionXmlSerializer.ReadXml(reader).Name);
                // The third description is the mode one, and its IsNoneAllowed flag has survived
                // the round trip.
                Assert.True(((IParameterDescription<string>)ParameterDescriptionXmlSerializer.ReadXml(reader)).EnumValues.IsNoneAllowed);

                var quantity = (Quantity)ParameterValueXmlSerializer.ReadXml(reader);
                Assert.Equal(2.5, quantity.ValueUnit, 12);
                Assert.Equal("mL", quantity.Unit.UnitSymbol);

                var serializer = new ParameterXmlSerializerApi();
                var readSpeed = serializer.ReadXml(reader);
                var readTarget = serializer.ReadXml(reader);
                // After the last parameter the reader stands on the Data end element, which shows
                // each read consumed exactly its own element.
                Assert.Equal(XmlNodeType.EndElement, reader.NodeType);

                Assert.Equal("Speed", readSpeed.Name);
                Assert.Equal(0.03, (double)readSpeed.Value, 12);
                // The parameter comes back with its name and SI value but without a description.
                // It is completed with the speed description read above, after which 0.03 shows as
                // 30 mm/s.
                Assert.Null(readSpeed.ParameterDescription);
                ((IPartialSerialized)readSpeed).CompleteDeserialization(description);
                Assert.Equal(30, readSpeed.QuantityValue.ValueUnit, 9);
                // The reference comes back equal to the one written, with its object name intact.
                Assert.Equal(reference, readTarget.Value);
                Assert.Equal("Rack 1", ((MachineObjectReference)readTarget.Value).ObjectName);
            }
        }

        [Fact]
        public void ReadingAParameterNeedsAParameterElementWithAName()
        {
            var serializer = new ParameterXmlSerializerApi();
            // The first input has a root element other than Parameter, and the second is a
            // Parameter with no name attribute. Both raise XmlException.
            Assert.Throws<XmlException>(() => serializer.ReadXml(XmlReader.Create(new StringReader("<Other name=\"x\"/>"))));
            Assert.Throws<XmlException>(() => serializer.ReadXml(XmlReader.Create(new StringReader("<Parameter><Double>1</Double></Parameter>"))));
        }
    }
}
