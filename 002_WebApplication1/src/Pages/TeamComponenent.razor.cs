/*
 * Keeps one team's in-memory tally of scored points, faul, block and rebound entries. Each Add
 * method appends a new model with a fresh Guid id to its own list. Nothing here removes or saves
 * entries, so the lists last only as long as the component instance.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using WebApplication1.DataModels;
using WebApplication1.Shared;

namespace WebApplication1.Pages
{
    public partial class TeamComponenent : ComponentBase
    {
        /// <summary>
        /// Defaults to 1 when the parent supplies no team value.
        /// </summary>
        [Parameter]
        public int team { get; set; } = 1;

        [Parameter]
        public Guid gameid { get; set; }

        List<PointScoredModel> PointsList = new List<PointScoredModel>();
        List<FaulModel> FaulList = new List<FaulModel>();
        List<BlockModel> BlockList = new List<BlockModel>();
        List<ReboundModel> ReboundList = new List<ReboundModel>();

        void AddPoint(int val)
        {
            // For example, AddPoint(3) appends one entry whose value is 3.
            PointsList.Add(new PointScoredModel { id = Guid.NewGuid(), value = val });
        }


        void AddFaul()
        {
            FaulList.Add(new FaulModel { id = Guid.NewGuid() });
        }


        void AddBlock()
        {
            BlockList.Add(new BlockModel { id = Guid.NewGuid() });
        }


        void AddRebound()
        {
            ReboundList.Add(new ReboundModel { id = Guid.NewGuid() });
        }

    }
}
