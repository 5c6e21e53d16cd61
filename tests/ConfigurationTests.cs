/*
 * Checks that Configuration reads app.config in the program's base directory and that Save writes
 * changes back to that file. The test edits the shipped file and then restores its text in
 * finally, so later tests see the original values.
 */
using System;
using System.IO;
using Xunit;

namespace PriceChecker.Tests
{
    public class ConfigurationTests
    {
        private class FreshConfiguration : Configuration.Configuration
        {
        }

        [Fact]
        public void ReadsAndSavesAppConfigBesideTheProgram()
        {
            var fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app.config");
            // The original text is kept so finally can restore it.
            var shipped = File.ReadAllText(fileName);
            try
            {
                Assert.False(new FreshConfiguration().GetValue<bool>("showQuantity"));
                // Every "False" becomes "True", so showQuantity reads True from a newly created
                // instance.
                File.WriteAllText(fileName, shipped.Replace("False", "True"));
                var configuration = new FreshConfiguration();
                Assert.True(configuration.GetValue<bool>("showQuantity"));

                configuration.SetValue("showQuantity", false);
                configuration.Save();
                // A new instance reads the saved file, proving Save wrote false back.
                Assert.False(new FreshConfiguration().GetValue<bool>("showQuantity"));
            }
            finally
            {
                File.WriteAllText(fileName, shipped);
            }
        }
    }
}
