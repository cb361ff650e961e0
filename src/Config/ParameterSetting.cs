/*
 * Reads the site address and CDN URL from configuration keys on every property access. A missing
 * key yields null.
 */
using Microsoft.Extensions.Configuration;

namespace BLL.Config
{
    public class ParameterSetting : IParameterSetting
    {
        private readonly IConfiguration _config;

        public ParameterSetting(IConfiguration config)
        {
            _config = config;
        }

        public string AdressSite
        {
            get { return _config.GetValue<string>("AdressSite:Url"); }
        }

        public string CDN
        {
            get { return _config.GetValue<string>("CDN:Url"); }
        }
    }
}
