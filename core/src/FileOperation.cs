namespace Cyotek.CopyTools
{
  public class FileOperation
  {
    #region Constructors

    public FileOperation(Operation operation, string source, string destination, OperationReason reason)
    {
      this.Operation = operation;
      this.Source = source;
      this.Destination = destination;
      this.Reason = reason;
    }

    #endregion

    #region Properties

    public string Destination { get; }

    public Operation Operation { get; }

    public OperationReason Reason { get; }

    /// <summary>
    /// Null for a deletion or removal, which only has a destination.
    /// </summary>
    public string Source { get; }

    #endregion
  }
}
