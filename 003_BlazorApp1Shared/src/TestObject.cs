/*
 * A plain class carrying one integer, one string and one double, each freely settable.
 */
namespace BlazorApp1.Shared
{
  public class TestObject
  {
    public int a { get; set; }
    public string b { get; set; }
    public double c { get; set; }
  }
}
