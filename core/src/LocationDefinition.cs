namespace Cyotek.CopyTools
{
  public class LocationDefinition
  {
    #region Properties

    public LocationProviderOptions Options { get; set; }

    #endregion
  }
}
