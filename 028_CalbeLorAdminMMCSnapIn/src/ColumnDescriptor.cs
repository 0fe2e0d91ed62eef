/*
 * Holds a list column's header title and width.
 */
namespace CalbeLorAdmin.MMCSnapIn
{
  public struct ColumnDescriptor
  {
    public string Title { get; set; }
    public int Width { get; set; }
  }
}
