/*
 * Two image sizes; ProfileImageCache maps them to 16 and 32 pixels.
 */
namespace Cyotek.CopyTools.Editors
{
  public enum ImageSize
  {
    Small,

    Large
  }
}
