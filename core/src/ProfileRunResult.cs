/*
 * Tallies one run: files copied and deleted, bytes copied, and each failed operation, where any
 * failure marks errors.
 */
namespace Cyotek.CopyTools
{
  public class ProfileRunResult
  {
    public long BytesCopied { get; set; }

    public bool CompletedWithErrors => this.Errors.Count != 0;

    public FileOperationResultCollection Errors { get; } = new FileOperationResultCollection();

    public int FilesCopied { get; set; }

    public int FilesDeleted { get; set; }
  }
}
