/*
 * A named category; the set keeps one instance per name.
 */
namespace Cyotek.CopyTools
{
  public class ProfileGroup
  {
    public string Name { get; set; }
  }
}
