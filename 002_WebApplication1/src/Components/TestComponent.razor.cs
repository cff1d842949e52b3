/*
 * Lets a parent component pass testparameter into TestComponent.
 */
using Microsoft.AspNetCore.Components;

namespace WebApplication1.Components
{
    public partial class TestComponent : ComponentBase
    {
        [Parameter]
        public string testparameter { get; set; }
    }
}
