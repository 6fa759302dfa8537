/*
 * Renders an admin page that browses a remote directory listing: the user edits a server URL and a
 * path, presses Go, and the page requests a JSON listing and shows it as clickable folders and
 * plain file entries. Both text fields are two-way bound to the remoteApi and path fields, and
 * list reads both when it builds the request URL. The Go button, the ".." item and each folder
 * item all set path and then call fetch. fetch replaces data and errorMsg and then asks for a
 * re-render. The Path the server returns overwrites the typed path.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Net.Http;
using System.Net.Http.Json;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blog.Shared;
using MatBlazor;
using static Blog.Shared.FileManagerModel;
using System.IO;

namespace Blog.BlazorApp.Pages.Admin
{
    [Route("/admin/filemanager")]
    public class FileManager : ComponentBase
    {
        /// <summary>
        /// Editable base URL. list appends "/list" and the query string to whatever the user has
        /// typed here.
        /// </summary>
        private string remoteApi = SiteEnvironment.ServerSite + "/filemanager";

        private string path = "/";

        /// <summary>
        /// A null errorMsg hides the error paragraph, and a null data hides the listing. Both are
        /// null before the first fetch.
        /// </summary>
        private string errorMsg;
        DirectoryListResult data;

        [Inject]
        private HttpClient Http { get; set; }

        /// <summary>
        /// Sequence numbers are fixed literals tied to each source position, and the renderer uses
        /// them to match old and new trees when diffing. They must stay constant per position
        /// rather than be computed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, "File Manager")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.AddMarkupContent(4, "<h1>File Manager</h1>\r\n\r\n");

            builder.OpenElement(5, "p");
            builder.AddAttribute(6, "style", "display:flex;justify-content:space-between;align-content:center;");
            builder.OpenComponent<MatTextField<string>>(7);
            builder.AddAttribute(8, "Label", "Remote API path");
            builder.AddAttribute(9, "Style", "max-width:300px");
            builder.AddAttribute(10, "Value", remoteApi);
            // Typing writes straight into remoteApi. The next fetch uses the new base URL, while
            // the current listing stays until then.
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback<string>(this, value => remoteApi = value, remoteApi)));
            builder.AddAttribute(12, "ValueExpression", (Expression<Func<string>>)(() => remoteApi));
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\r\n    ");
            builder.OpenComponent<MatButton>(14);
            // fetch is async void, so this callback returns before the request finishes. The page
            // updates only through the StateHasChanged call at the end of fetch.
            builder.AddAttribute(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, fetch));
            builder.AddAttribute(16, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(17, "Go")));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n\r\n");

            builder.OpenElement(19, "p");
            builder.OpenComponent<MatTextField<string>>(20);
            builder.AddAttribute(21, "Label", "Path");
            builder.AddAttribute(22, "Style", "width:100%");
            builder.AddAttribute(23, "Value", path);
            builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback<string>(this, value => path = value, path)));
            builder.AddAttribute(25, "ValueExpression", (Expression<Func<string>>)(() => path));
            builder.CloseComponent();
            builder.CloseElement();

            // The error paragraph renders above the listing. After a failed request it can appear
            // together with the previous listing, because the catch in fetch leaves data
            // untouched.
            if (errorMsg != null)
            {
                builder.OpenElement(26, "p");
                builder.AddContent(27, errorMsg);
                builder.CloseElement();
            }

            if (data != null)
            {
                builder.OpenElement(28, "h3");
                builder.AddContent(29, data.Path);
                builder.CloseElement();
                builder.OpenElement(30, "p");
                builder.OpenComponent<MatList>(31);
                builder.AddAttribute(32, "ChildContent", (RenderFragment)(listBuilder =>
                {
                    // The ".." entry appears unless the current path is a root, such as the
                    // initial "/", which has no parent.
                    if (Path.GetDirectoryName(path) != null)
                    {
                        listBuilder.OpenComponent<MatRipple>(33);
                        listBuilder.AddAttribute(34, "ChildContent", (RenderFragment)(rippleBuilder =>
                        {
                            rippleBuilder.OpenComponent<MatListItem>(35);
                            rippleBuilder.AddAttribute(36, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                            {
                                // The parent is not resolved on the client. For example, "/docs"
                                // becomes "/docs/..", and that string is sent as is. fetch then
                                // replaces path with the Path the server returns.
                                path = Path.Combine(path, "..");
                                fetch();
                            }));
                            rippleBuilder.AddAttribute(37, "ChildContent", (RenderFragment)(itemBuilder =>
                            {
                                itemBuilder.OpenComponent<MatIcon>(38);
                                itemBuilder.AddAttribute(39, "ChildContent", (RenderFragment)(iconBuilder => iconBuilder.AddContent(40, "folder")));
                                itemBuilder.CloseComponent();
                                itemBuilder.AddMarkupContent(41, "\r\n                        ");
                                itemBuilder.AddMarkupContent(42, "<span>..</span>");
                            }));
                            rippleBuilder.CloseComponent();
                        }));
                        listBuilder.CloseComponent();
                    }

                    foreach (var dir in data.Directories)
                    {
                        // The click handler navigates to the directory's own Path from the
                        // listing, rather than combining it with the current path.
                        var dirPath = dir.Path;
                        listBuilder.OpenComponent<MatRipple>(43);
                        listBuilder.AddAttribute(44, "ChildContent", (RenderFragment)(rippleBuilder =>
                        {
                            rippleBuilder.OpenComponent<MatListItem>(45);
                            rippleBuilder.AddAttribute(46, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                            {
                                path = dirPath;
                                fetch();
                            }));
                            rippleBuilder.AddAttribute(47, "ChildContent", (RenderFragment)(itemBuilder =>
                            {
                                itemBuilder.OpenComponent<MatIcon>(48);
                                itemBuilder.AddAttribute(49, "ChildContent", (RenderFragment)(iconBuilder => iconBuilder.AddContent(50, "folder")));
                                itemBuilder.CloseComponent();
                                itemBuilder.AddMarkupContent(51, "\r\n                        ");
                                itemBuilder.OpenElement(52, "span");
                                itemBuilder.AddContent(53, dir.Name);
                                itemBuilder.CloseElement();
                            }));
                            rippleBuilder.CloseComponent();
                        }));
                        listBuilder.CloseComponent();
                    }

                    // File entries get no OnClick, so they are display only.
                    foreach (var file in data.Files)
                    {
                        listBuilder.OpenComponent<MatRipple>(54);
                        listBuilder.AddAttribute(55, "ChildContent", (RenderFragment)(rippleBuilder =>
                        {
                            rippleBuilder.OpenComponent<MatListItem>(56);
                            rippleBuilder.AddAttribute(57, "ChildContent", (RenderFragment)(itemBuilder =>
                            {
                                itemBuilder.OpenComponent<MatIcon>(58);
                                itemBuilder.AddAttribute(59, "ChildContent", (RenderFragment)(iconBuilder => iconBuilder.AddContent(60, "folder_open")));
                                itemBuilder.CloseComponent();
                                itemBuilder.AddMarkupContent(61, "\r\n                        ");
                                itemBuilder.OpenElement(62, "span");
                                itemBuilder.AddContent(63, file.Name);
                                itemBuilder.CloseElement();
                            }));
                            rippleBuilder.CloseComponent();
                        }));
                        listBuilder.CloseComponent();
                    }
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Uri.EscapeDataString encodes the whole path, including slashes. For example, "/a b" is
        /// sent as "%2Fa%20b". A non-success status or malformed JSON makes GetFromJsonAsync throw,
        /// which fetch catches.
        /// </summary>
        async Task<DirectoryListResult> list(string path)
        {
            return await Http.GetFromJsonAsync<DirectoryListResult>(remoteApi + "/list?path=" + Uri.EscapeDataString(path));
        }

        /// <summary>
        /// async void is used so the method can be passed directly as a click handler. Every
        /// failure therefore has to be caught inside the method, which the try block does.
        /// </summary>
        async void fetch()
        {
            // Clearing the old error first means a successful request removes a message left by an
            // earlier failure.
            errorMsg = null;
            try
            {
                data = await list(path);
                // If the body is JSON null, data is null and this line throws a
                // NullReferenceException. The catch then shows that exception as the error.
                path = data.Path;

                // When the server reports an error, data is cleared so no listing shows. path has
                // already been set to the returned Path by this point.
                if (data.ErrorMessage != null)
                {
                    errorMsg = data.ErrorMessage;
                    data = null;
                }
            }
            catch (Exception ex)
            {
                // ToString includes the exception type and stack trace, not only the message.
                errorMsg = ex.ToString();
            }
            // Without this call, results that arrive after the await would not show until some
            // other event triggered a render.
            StateHasChanged();
        }
    }
    
}
