/*
 * Carries one recorded faul entry, identified only by a Guid id.
 */
using System;

namespace WebApplication1.DataModels
{
    public class FaulModel
    {
        public Guid id { get; set; }
    }
}
