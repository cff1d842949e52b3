/*
 * Carries one recorded block, identified only by a Guid id.
 */
using System;

namespace WebApplication1.DataModels
{
    public class BlockModel
    {
        public Guid id { get; set; }
    }
}
