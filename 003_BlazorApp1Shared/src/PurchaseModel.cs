using System;
using System.Collections.Generic;

namespace BlazorApp1.Shared
{
  /// <summary>
  /// A purchase: the buyer's id and the ids of the products bought.
  /// </summary>
  public class PurchaseModel
  {
    public string id { get; set; }
    public string buyer { get; set; }
    public DateTime datecreated { get; set; }
    public List<string> products { get; set; }
  }
}
