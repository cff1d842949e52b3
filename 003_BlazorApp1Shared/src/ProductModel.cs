namespace BlazorApp1.Shared
{
  /// <summary>
  /// A product; a removed product stays stored with available false.
  /// </summary>
  public class ProductModel
  {
    public string id { get; set; }
    public string name { get; set; }
    public string description { get; set; }
    public double value { get; set; }
    public bool available { get; set; }
  }
}
