/*
 * Root component that builds in C# a Router, which looks for routable components in this assembly
 * and renders the matched one through a RouteView with the route's data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace Blog.BlazorApp
{
    public class App : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed constants so the renderer can match frames between
            // renders; the numbers inside the Found lambda belong to that fragment's own builder.
            builder.OpenComponent<Router>(0);
            builder.AddAttribute(1, "AppAssembly", typeof(App).Assembly);
            builder.AddAttribute(2, "Found", (RenderFragment<RouteData>)(routeData => routeBuilder =>
            {
                routeBuilder.OpenComponent<RouteView>(3);
                routeBuilder.AddAttribute(4, "RouteData", routeData);
                routeBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
