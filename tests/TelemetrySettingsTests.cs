/*
 * Sets each port property of PortConfiguration through reflection, and MailConfiguration's
 * MailPort directly, to check the same rules for each: a value outside 0 to 65535 throws
 * ArgumentException, sets the error flag and keeps the last good value, and an in-range value
 * clears the flag.
 */
using System;
using System.Reflection;
using Telemetry.src;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The range rules behind Telemetry's settings window: a bad port blocks OK through the error
    /// flag, and a good one clears it and tells the screen.
    /// </summary>
    public class TelemetrySettingsTests
    {
        [Theory]
        [InlineData("RRSPort")]
        [InlineData("LPPort")]
        [InlineData("TMPPort")]
        [InlineData("RCPPort")]
        [InlineData("TPPort")]
        [InlineData("DTPPort")]
        [InlineData("SelfDefineDataPort")]
        [InlineData("RTPPort")]
        public void Port_OutOfRange_SetsTheErrorAndKeepsTheValue_InRangeClearsIt(string name)
        {
            PortConfiguration config = new PortConfiguration();
            PropertyInfo port = typeof(PortConfiguration).GetProperty(name);
            // Stays null unless PropertyChanged reports PortConfigHasError, so the later check
            // also proves the change was announced.
            bool? shownError = null;
            config.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "PortConfigHasError")
                    shownError = config.PortConfigHasError;
            };

            port.SetValue(config, 65535);
            Assert.False(config.PortConfigHasError);
            foreach (int bad in new[] { -1, 65536 })
            {
                // PropertyInfo.SetValue wraps the setter's ArgumentException in a
                // TargetInvocationException, while the direct set in the mail test below throws it
                // unwrapped.
                TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => port.SetValue(config, bad));
                Assert.IsType<ArgumentException>(e.InnerException);
                Assert.True(config.PortConfigHasError);
                // Both -1 and 65536 are rejected, so the 65535 from the first set remains.
                Assert.Equal(65535, port.GetValue(config));
            }
            // Zero is the lower bound and is accepted, which clears the flag the bad values set.
            port.SetValue(config, 0);
            Assert.False(config.PortConfigHasError);
            Assert.False(shownError);
            Assert.Equal(0, port.GetValue(config));
        }

        [Fact]
        public void MailPort_OutOfRange_SetsTheErrorAndKeepsTheValue_InRangeClearsIt()
        {
            MailConfiguration config = new MailConfiguration();
            config.MailPort = 25;

            Assert.Throws<ArgumentException>(() => config.MailPort = 65536);
            Assert.True(config.MailConfigHasError);
            Assert.Equal(25u, config.MailPort);

            config.MailPort = 65535;
            Assert.False(config.MailConfigHasError);
        }
    }
}
