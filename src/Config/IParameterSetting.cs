/*
 * Read-only site address and CDN URL settings.
 */
namespace BLL.Config
{
    public interface IParameterSetting
    {
        string AdressSite { get; }
        string CDN { get; }

    }
}
