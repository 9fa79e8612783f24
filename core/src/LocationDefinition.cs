/*
 * Holds the option flags that apply to a profile's list of locations.
 */
namespace Cyotek.CopyTools
{
  public class LocationDefinition
  {
    public LocationProviderOptions Options { get; set; }
  }
}
