namespace Cyotek.CopyTools
{
  public class FileOperation
  {
    public FileOperation(Operation operation, string source, string destination, OperationReason reason)
    {
      this.Operation = operation;
      this.Source = source;
      this.Destination = destination;
      this.Reason = reason;
    }

    public string Destination { get; }

    public Operation Operation { get; }

    public OperationReason Reason { get; }

    /// <summary>
    /// Null for a deletion or removal, which only has a destination.
    /// </summary>
    public string Source { get; }
  }
}
