/*
 * An empty class in the client namespace; Execute does nothing.
 */
using Microsoft.AspNetCore.Components;

namespace BlazorApp1.Client
{
    public class _Imports
    {
        protected void Execute() { }
    }
}
