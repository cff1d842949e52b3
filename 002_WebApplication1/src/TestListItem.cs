/*
 * Holds one list entry's id, description and numeric value.
 */
namespace WebApplication1
{
    public class TestListItem
    {
        public string id { get; set; }
        public string description { get; set; }
        public double value {get; set;}
    }
}
