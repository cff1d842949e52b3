/*
 * Serves a fixed in-memory sample of players and turns its rows into the shared list and
 * statistics types. RetrievePlayerList copies the id and name of each row in sample order.
 * RetrievePlayerStatistics finds the first row with a matching id, returns null when there is
 * none, and stamps the result with the current UTC time. Both methods return already-completed
 * tasks, so callers can await them although no asynchronous work happens.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WebApplication1.Shared;
using System.Linq;
using System.Globalization;

namespace WebApplication1.Server.DataLogic
{
    public class Players
    {

        /// <summary>
        /// Private row type that never leaves this class; callers only receive new shared objects
        /// built from its values.
        /// </summary>
        class PlayerData
        {
            public int id { get; set; }
            public String name { get; set; }
            public int totaltournaments { get; set; }
            public double totalwinnings { get; set; }
            public double totalinthemoney { get; set; }
            public DateTime datestarted { get; set; }

        }



        /// <summary>
        /// Fixed in-memory sample shared by every request; nothing adds, removes or edits rows, so
        /// reads need no locking. The dates are month first, read the same in every culture.
        /// </summary>
        private static List<PlayerData> PlayersList = new List<PlayerData>()
        {
            new PlayerData(){id=1,name="John dow",totaltournaments=1100,totalwinnings=115000,totalinthemoney=250,datestarted=DateTime.Parse("08/20/2005", CultureInfo.InvariantCulture)},
            new PlayerData(){id=2,name="John mark",totaltournaments=1500,totalwinnings=15005,totalinthemoney=15,datestarted=DateTime.Parse("02/25/2009", CultureInfo.InvariantCulture)},
            new PlayerData(){id=3,name="John dean",totaltournaments=1300,totalwinnings=134000,totalinthemoney=468,datestarted=DateTime.Parse("12/25/2017", CultureInfo.InvariantCulture)},
            new PlayerData(){id=4,name="mark lee",totaltournaments=150,totalwinnings=5300,totalinthemoney=7,datestarted=DateTime.Parse("06/25/2008", CultureInfo.InvariantCulture)},
            new PlayerData(){id=5,name="t young",totaltournaments=101,totalwinnings=18000,totalinthemoney=19,datestarted=DateTime.Parse("08/25/2013", CultureInfo.InvariantCulture)},
            new PlayerData(){id=6,name="richar right",totaltournaments=36,totalwinnings=1300000,totalinthemoney=10,datestarted=DateTime.Parse("08/25/1995", CultureInfo.InvariantCulture)},
        };


        /// <summary>
        /// Retrive the list of all players
        /// </summary>
        public static Task<List<PlayerListItem>> RetrievePlayerList()
        {
            // Each call builds a new list of new items, so a caller that changes the result does
            // not change the shared sample.
            var retlist = new List<PlayerListItem>();

            foreach (var row in PlayersList)
            {

                retlist.Add(new PlayerListItem()
                {
                    id = row.id,
                    name = row.name
                });
            }

            // The task is already complete when returned, so awaiting it does not switch threads
            // or wait on I/O.
            return Task.FromResult(retlist);

           
        }

        /// <summary>
        /// Retrieve statistics for a given player
        /// </summary>
        public static Task<PlayerStatisticsItem> RetrievePlayerStatistics(int id)
        {
                
            //search for the player; none matches gives null
            var dbrec = PlayersList.Where(cl => cl.id == id).FirstOrDefault();
            // A null result is what the controller turns into a 404 response.
            if (dbrec == null)
                return Task.FromResult<PlayerStatisticsItem>(null);
            // playerid comes from the argument, which equals the matched row's id; for id 4 the
            // result carries 150 tournaments, 5300 winnings and 7 in the money. lastrefresh is
            // read on every call, so two calls for the same player differ only in that field.
            return Task.FromResult(new PlayerStatisticsItem()
            {
                playerid = id,
                totaltournaments = dbrec.totaltournaments,
                totalinthemoney = dbrec.totalinthemoney,
                totalwinnings = dbrec.totalwinnings,
                datestarted = dbrec.datestarted,
                lastrefresh = DateTime.UtcNow
            });

        }

    }
}
