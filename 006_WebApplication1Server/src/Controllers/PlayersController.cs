using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WebApplication1.Server.DataLogic;
using WebApplication1.Shared;

namespace WebApplication1.Server.Controllers
{
    /// <summary>
    /// this controller provids players data
    /// </summary>
    public class PlayersController : Controller
    {


        /// <returns>list of the players</returns>

        [Route("/retrieveplayerslist")]
        [HttpGet]
        public async Task<List<PlayerListItem>> GetPlayers()
        {

            // Returns the id and name of every player, in sample order.
            return await  Players.RetrievePlayerList();

        }

        /// <summary>
        /// get the statics for the player
        /// </summary>

        [Route("/retrieveplayerstats")]
        [HttpGet]
        public async Task<ActionResult<PlayerStatisticsItem>> GetPlayerStats(int id)
        {
           // id binds from the query string; a missing id binds as 0, which matches no sample
           // player, and an id that matches none gets 404.
           var stats = await Players.RetrievePlayerStatistics(id);
           if (stats == null)
               return NotFound();
           return stats;
        }




    }
}
