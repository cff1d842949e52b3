/*
 * Carries one recorded rebound, identified only by a Guid id.
 */
using System;

namespace WebApplication1.DataModels
{
    public class ReboundModel
    {
        public Guid id { get; set; }
    }
}
