/*
 * Records one scored entry as a Guid id plus a point value.
 */
using System;

namespace WebApplication1.DataModels
{
    public class PointScoredModel
    {
        public Guid id { get; set; }

        /// <summary>
        /// Stored exactly as passed in, with no range check.
        /// </summary>
        public int value { get; set; }
    }
}
