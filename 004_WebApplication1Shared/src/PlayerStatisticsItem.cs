/*
 * Plain record of one player's tournament totals and two timestamps; no logic.
 */
using System;

namespace WebApplication1.Shared
{
    public class PlayerStatisticsItem
    {
        public int playerid { get; set; }
        public int totaltournaments { get; set; }
        /// <summary>
        /// Double values can carry binary rounding error in money sums.
        /// </summary>
        public Double totalwinnings { get; set; }
        public Double totalinthemoney { get; set; }
        public DateTime datestarted { get; set; }
        public DateTime lastrefresh { get; set; }
    }
}
