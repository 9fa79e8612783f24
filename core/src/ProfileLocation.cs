using System.Collections.Generic;

namespace Cyotek.CopyTools
{
  /// <summary>
  /// The folders of a profile's source or destination.
  /// </summary>
  public class ProfileLocation
  {
    #region Properties

    public LocationDefinition Definition { get; set; } = new LocationDefinition();

    public List<string> Locations { get; set; } = new List<string>();

    #endregion
  }
}
