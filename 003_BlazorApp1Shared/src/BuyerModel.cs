namespace BlazorApp1.Shared
{
  /// <summary>
  /// A buyer; the server works out totalspent from the buyer's purchases.
  /// </summary>
  public class BuyerModel
  {
    public string id { get; set; }
    public string name { get; set; }
    public double totalspent { get; set; }
  }
}
