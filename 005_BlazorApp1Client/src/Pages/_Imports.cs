/*
 * Carries a MainLayout layout attribute; its empty Execute does nothing.
 */
using Microsoft.AspNetCore.Components;

namespace BlazorApp1.Client.Pages
{
    [Layout(typeof(BlazorApp1.Client.Shared.MainLayout))]
    public class _Imports
    {
        protected void Execute() { }
    }
}
