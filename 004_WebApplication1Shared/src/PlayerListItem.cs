/*
 * Holds a player name and integer id; plain settable properties, no logic.
 */
namespace WebApplication1.Shared
{
    public class PlayerListItem
    {
        public string name { get; set; }
        public int id { get; set; }
    }
}
