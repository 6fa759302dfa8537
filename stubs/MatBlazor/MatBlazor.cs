// Stand-in for MatBlazor, which no registry here serves: only the components and parameters
// that the file manager page uses, rendered as plain HTML.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq.Expressions;

namespace MatBlazor
{
    public class MatTextField<TValue> : ComponentBase
    {
        [Parameter] public string Label { get; set; }
        [Parameter] public string Style { get; set; }
        [Parameter] public TValue Value { get; set; }
        [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
        [Parameter] public Expression<Func<TValue>> ValueExpression { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "style", Style);
            builder.AddContent(2, Label);
            builder.OpenElement(3, "input");
            builder.AddAttribute(4, "value", BindConverter.FormatValue(Value));
            builder.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder<TValue>(this, ValueChanged.InvokeAsync, Value));
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    public class MatButton : ComponentBase
    {
        [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "onclick", OnClick);
            builder.AddContent(2, ChildContent);
            builder.CloseElement();
        }
    }

    public class MatList : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "ul");
            builder.AddContent(1, ChildContent);
            builder.CloseElement();
        }
    }

    public class MatRipple : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Only the child content is rendered, with no wrapper element and no ripple effect,
            // unlike MatBlazor, where MatRipple adds a ripple on click.
            builder.AddContent(0, ChildContent);
        }
    }

    public class MatListItem : ComponentBase
    {
        [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "li");
            builder.AddAttribute(1, "onclick", OnClick);
            builder.AddContent(2, ChildContent);
            builder.CloseElement();
        }
    }

    public class MatIcon : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A plain i element with no class is rendered, so the child text shows as text, unlike
            // MatBlazor, which adds the material-icons class so the text renders as an icon glyph.
            builder.OpenElement(0, "i");
            builder.AddContent(1, ChildContent);
            builder.CloseElement();
        }
    }
}
