/*
 * A list of folder paths plus the options that apply to all of them.
 */
using System.Collections.Generic;

namespace Cyotek.CopyTools
{
  public class ProfileLocation
  {
    public LocationDefinition Definition { get; set; } = new LocationDefinition();

    public List<string> Locations { get; set; } = new List<string>();
  }
}
