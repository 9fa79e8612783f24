/*
 * Builds a past-tense description of a file operation for display, choosing the wording by the
 * kind of operation.
 */
namespace Cyotek.CopyTools
{
  public static class FileOperationExtensions
  {
    /// <summary>
    /// Describes the operation as done, for example "Copied a.txt to b.txt".
    /// </summary>
    public static string ToFriendlyString(this FileOperation operation)
    {
      string result;

      switch (operation.Operation)
      {
        case Operation.Copy:
          result = string.Format("Copied {0} to {1}", operation.Source, operation.Destination);
          break;

        case Operation.Create:
          result = "Created " + operation.Destination;
          break;

        case Operation.Delete:
          result = "Deleted " + operation.Destination;
          break;

        // Remove and any other value read as Removed; only a copy names its source.
        default:
          result = "Removed " + operation.Destination;
          break;
      }

      return result;
    }
  }
}
