using Microsoft.AspNetCore.Components;

namespace WebApplication1.Pages
{
    public partial class TestPage : ComponentBase
    {
    }
}
