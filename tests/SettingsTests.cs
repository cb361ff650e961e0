/*
 * Checks that the parameter settings service reads its two values from the matching configuration
 * keys.
 */
using System.Collections.Generic;
using BLL.Config;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BLL.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsComeFromTheirConfigurationKeys()
        {
            var settings = Services.Build(new Dictionary<string, string>
            {
                ["AdressSite:Url"] = "http://site.test/",
                ["CDN:Url"] = "http://cdn.test/"
            }).GetRequiredService<IParameterSetting>();

            // The keys end in ":Url" while the properties do not, so the settings service must map
            // AdressSite:Url and CDN:Url to them.
            Assert.Equal("http://site.test/", settings.AdressSite);
            Assert.Equal("http://cdn.test/", settings.CDN);
        }
    }
}
