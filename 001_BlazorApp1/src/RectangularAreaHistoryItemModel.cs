/*
 * Serializable data holder with a string id and three double values named A, a and b.
 */
using System;

namespace BlazorApp1
{
    [Serializable]
    public class RectangularAreaHistoryItemModel
    {
        public string id { get; set; }
        public double A { get; set; }
        public double a { get; set; }
        public double b { get; set; }
    }
}
