namespace Cyotek.CopyTools
{
  public class ProfileRunResult
  {
    #region Properties

    public long BytesCopied { get; set; }

    public bool CompletedWithErrors => this.Errors.Count != 0;

    /// <summary>
    /// The operations that failed.
    /// </summary>
    public FileOperationResultCollection Errors { get; } = new FileOperationResultCollection();

    public int FilesCopied { get; set; }

    public int FilesDeleted { get; set; }

    #endregion
  }
}
