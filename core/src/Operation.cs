namespace Cyotek.CopyTools
{
  public enum Operation
  {
    /// <summary>
    /// A file is copied.
    /// </summary>
    Copy,

    /// <summary>
    /// A folder is created.
    /// </summary>
    Create,

    /// <summary>
    /// A file is deleted.
    /// </summary>
    Delete,

    /// <summary>
    /// A folder is removed.
    /// </summary>
    Remove
  }
}
