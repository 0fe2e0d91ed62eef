using System;
using System.Configuration;
using System.IO;
using System.ServiceModel.Configuration;
using Sysalin.FastInfoset;
using Sysalin.WCFX.Channels;
using Xunit;

namespace Sysalin.Tests
{
    /// <summary>
    /// Bindings built from a configuration file through the configuration elements.
    /// </summary>
    // soap.tcp keeps its ports in process-wide registries that callers must not use concurrently.
    [Collection("soap.tcp")]
    public class ConfigurationTests
    {
        static BindingsSection Bindings(string file)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file) };
            return (BindingsSection)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).GetSection("system.serviceModel/bindings");
        }

        static IBindingConfigurationElement Binding(string name)
        {
            foreach (IBindingConfigurationElement element in Bindings("soaptcp.config")["basicSoapTcpDuplexBinding"].ConfiguredBindings)
                if (element.Name == name) return element;
            throw new InvalidOperationException(name);
        }

        [Fact]
        public void DuplexBindingFromConfigurationCarriesACall()
        {
            DuplexSoapTcpBinding binding = new DuplexSoapTcpBinding();
            Binding("plates").ApplyConfiguration(binding);
            Assert.True(binding.Compression);
            Assert.Equal(5, binding.CompressionLevel);
            Assert.Equal(128, binding.MaxVocabularyStringLength);
            Assert.Equal(XmlFastInfosetFormat.Binary, binding.WriterProfile.IntFormat);
            Assert.Equal(XmlFastInfosetWriterProfile.Compact.DoubleFormat, binding.WriterProfile.DoubleFormat);

            // permitStateful="false": the session uses the stateless Fast Infoset encoding.
            Assert.False(binding.PermitStateful);
            using (SoapTcpTests.PlateSession session = new SoapTcpTests.PlateSession(binding))
                Assert.Equal("loaded P-1 as application/soap+fastinfoset", session.Client.Load("P-1"));
        }

        [Fact]
        public void FormatTheProfileCantTakeIsRefused()
        {
            Assert.Throws<ArgumentException>(() => Binding("bad").ApplyConfiguration(new DuplexSoapTcpBinding()));
        }

        // The wcfXtensionsBinding section reads its binding elements through the configuration's
        // EvaluationContext; Mono's System.Configuration gives nested elements none, so the
        // section can't be read there.
        [Fact]
        public void ExtensionBindingSectionNeedsAnEvaluationContextMonoLacks()
        {
            ConfigurationErrorsException e = Assert.Throws<ConfigurationErrorsException>(() => Bindings("wcfx.config"));
            Assert.Contains("not currently associated with any context", e.Message);
        }
    }
}
