/*
 * Checks quantity parsing and unit conversion, parameter collections and their XML round trip, and
 * the parameter validator for method definitions. Two inline Cycle definitions describe the
 * parameters. MethodDefinition.From parses them, and ScriptParameterValidator checks a
 * ParameterCollection against them through a machine data service, reporting each faulty
 * parameter's name as an error topic. One test takes the data service from a simulated driver, so
 * Tool references are checked against the example modules; the other uses an offline machine
 * service.
 */
using System;
using System.IO;
using System.Linq;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.Integration.Driver.Implementation.Validation;
using Telbezo.Palplus.PalPlusApi;
using Xunit;
using DriverImplementation = Telbezo.Palplus.Integration.Driver.Implementation;

namespace PalPlusDriver.Tests
{
    /// <summary>
    /// Quantities, units and parameter collections, and the validation of a method's parameters
    /// against its definition and the machine's modules.
    /// </summary>
    public class QuantityAndValidationTests
    {
        [Fact]
        public void ParsesAndConvertsQuantities()
        {
            Quantity volume = Quantity.Parse("23.5 uL");
            Assert.Equal(23.5, volume.Value);
            Assert.Equal("uL", volume.Unit);
            // 23.5 uL in mL is 23.5 / 1000 = 0.0235, compared to 12 decimals; 1.5 min is 90 s, and
            // 1.5 s is 1500 ms.
            Assert.Equal(0.0235, volume.ConvertTo(Units.MilliLiter).Value, 12);
            Assert.Equal(TimeSpan.FromSeconds(90), Quantity.Parse("1.5 min").ToTimeSpan());
            Assert.Equal(1500, Units.ConvertNumber(1.5, Units.Second, Units.MilliSecond), 9);

            var parameters = new ParameterCollection();
            // SetValue with a unit stores the unit with the number, so GetValue can convert on
            // read.
            parameters.SetValue("Volume", 23.5, Units.MicroLiter);
            Assert.Equal(0.0235, parameters.GetValue("Volume", Units.MilliLiter), 12);
            var xml = new MemoryStream();
            // ToXml leaves the stream at its end, so Position must be reset before FromXml reads
            // it back.
            parameters.ToXml(xml);
            xml.Position = 0;
            Assert.Equal(0.0235, ParameterCollection.FromXml(xml).GetValue("Volume", Units.MilliLiter), 12);
        }

        [Fact]
        public void RefusesMalformedAndIncompatibleQuantities()
        {
            Quantity quantity;
            // TryParse returns false both without a unit and with a unit in the wrong case, ul
            // instead of uL.
            Assert.False(Quantity.TryParse("23.5", out quantity));
            Assert.False(Quantity.TryParse("23.5 ul", out quantity));
            // Converting between incompatible units, here a volume to a time, throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => Quantity.Parse("23.5 uL").ConvertTo(Units.Second));
        }

        [Fact]
        public void RefusesADecimalCommaInsteadOfReadingItAsThousands()
        {
            Quantity quantity;
            // A comma as decimal separator makes TryParse fail instead of being read as a group
            // separator.
            Assert.False(Quantity.TryParse("23,5 uL", out quantity));
        }

        /// <summary>
        /// Volume has bounds and a default and is displayed in uL; the tests find 23.5 uL within
        /// those bounds and 230 uL outside them. Tool must reference a module with the IToolLiquid
        /// capability.
        /// </summary>
        const string Cycle =
            "<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Inject' version='1.0.0' entryPoint='Run'>" +
            "<MethodParameters>" +
            "<DoubleParameterDescription name='Volume' hasBounds='true' hasDefault='true' minValue='0.001' maxValue='0.1' defaultValue='0.01' displayUnit='uL' />" +
            "<ReferenceParameterDescription name='Tool'><Enumeration><Option name='Liquid'><Reference>pal://localhost/machineObject/capability/IToolLiquid</Reference></Option></Enumeration></ReferenceParameterDescription>" +
            "</MethodParameters><SampleParameters /><Script>Run() { }</Script></Cycle>";

        [Fact]
        public void ValidatesMethodParametersAgainstTheDefinitionAndTheMachine()
        {
            // Borrows DirectModeTests' helper for a gzipped temp copy of the example
            // configuration, which finally deletes again.
            string file = DirectModeTests.GZippedConfigurationFile();
            try
            {
                using (IPalPlusDriver driver = DirectFactory.CreateSimpleSimulationDriver(file, null))
                {
                    // The IMachineDataService comes from the driver's implementation, so the
                    // validator sees the example configuration's modules.
                    var dataService = ((DriverImplementation.PalPlusDriver)driver).PalPlusServices.GetService<IMachineDataService>();
                    MethodDefinition definition = MethodDefinition.From(Cycle, false);
                    // Runs a full-depth validation and keeps only the topics, which name the
                    // parameters in error.
                    Func<ParameterCollection, string[]> validate = parameters =>
                        new ScriptParameterValidator(definition.MethodParameters, parameters, dataService, MethodValidationDepth.Full)
                            .Validate().Errors.Select(e => e.Topic).ToArray();

                    var valid = new ParameterCollection();
                    valid.SetValue("Volume", Quantity.Parse("23.5 uL"));
                    // Tool1's URI satisfies the IToolLiquid capability of the Tool option.
                    valid.SetValue("Tool", new Uri("pal://localhost/machineObject/type/ToolLiquidD7_65Description?name=Tool1#00000000-0000-0000-0000-000000000003"));
                    Assert.Empty(validate(valid));

                    var invalid = new ParameterCollection();
                    invalid.SetValue("Volume", Quantity.Parse("230 uL"));
                    invalid.SetValue("Tool", new Uri(DirectModeTests.LeftArm));
                    // Three faults: Volume is out of bounds, Tool points at an arm rather than a
                    // liquid tool, and Speed is not declared; the topics are compared sorted, so
                    // their order does not matter.
                    invalid.SetValue("Speed", 3);
                    Assert.Equal(new[] { "Volume", "Tool", "Speed" }.OrderBy(n => n), validate(invalid).OrderBy(n => n));

                    var wrongUnit = new ParameterCollection();
                    wrongUnit.SetValue("Volume", Quantity.Parse("5 s"));
                    // Distinct lets the wrong unit on Volume be reported more than once; only its
                    // topic is checked.
                    Assert.Equal(new[] { "Volume" }, validate(wrongUnit).Distinct());
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Factor has no unit and bounds from 0 to 10; Mode is a string limited to the options Fast
        /// and Slow.
        /// </summary>
        const string Mix =
            "<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Mix' version='1.0.0' entryPoint='Run'>" +
            "<MethodParameters>" +
            "<DoubleParameterDescription name='Factor' hasBounds='true' defaultValue='1' minValue='0' maxValue='10' />" +
            "<StringParameterDescription name='Mode' hasBounds='false' defaultValue='Fast'><Enumeration><Option name='Fast'><String>Fast</String></Option><Option name='Slow'><String>Slow</String></Option></Enumeration></StringParameterDescription>" +
            "</MethodParameters><SampleParameters /><Script>Run() { }</Script></Cycle>";

        [Fact]
        public void ValidatesAWholeNumberForAUnitlessDoubleAndATextOption()
        {
            MethodDefinition definition = MethodDefinition.From(Mix, false);
            // No driver here: an offline machine service supplies the data service, since neither
            // parameter refers to a module.
            var dataService = PalPlusMachineServiceFactory.CreateOffline().GetService<IMachineDataService>();
            var parameters = new ParameterCollection();
            // An int is accepted for the double parameter, so the only fault is 20 above the bound
            // of 10, while Slow matches an option.
            parameters.SetValue("Factor", 20);
            parameters.SetValue("Mode", "Slow");

            var errors = new ScriptParameterValidator(definition.MethodParameters, parameters, dataService, MethodValidationDepth.Full).Validate().Errors;
            Assert.Equal(new[] { "Factor" }, errors.Select(e => e.Topic));
        }
    }
}
