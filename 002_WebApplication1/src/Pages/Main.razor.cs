/*
 * Gives the page component a new random game id each time it initializes, before base
 * initialization runs.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;
using WebApplication1.Shared;

namespace WebApplication1.Pages
{
    public partial class Main : ComponentBase
    {
        Guid gameid;

        protected override async Task OnInitializedAsync()
        {
            // Each new component instance gets a different id.
            gameid = System.Guid.NewGuid();
            await base.OnInitializedAsync();
        }
    }
}
