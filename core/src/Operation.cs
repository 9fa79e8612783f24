/*
 * Copy and Delete act on files, Create and Remove on folders.
 */
namespace Cyotek.CopyTools
{
  public enum Operation
  {
    Copy,

    Create,

    Delete,

    Remove
  }
}
