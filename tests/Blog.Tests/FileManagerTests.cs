/*
 * Drives the admin FileManager page in bUnit against the API server, which runs in memory, and
 * checks what the page shows for a temporary folder tree, for the root and for failing requests.
 * Each test builds files under its own temp folder, types the API base and the path into the
 * page's two inputs, clicks the button, then waits for the reply to be rendered. Dispose tears
 * down the renderer, then the server, then the folder.
 */
using Blog.BlazorApp.Pages.Admin;
using Bunit;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Blog.Tests
{
    public class FileManagerTests : IDisposable
    {
        private readonly WebApplicationFactory<ApiServer.Program> server = new WebApplicationFactory<ApiServer.Program>();
        private readonly BunitContext context = new BunitContext();
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public FileManagerTests()
        {
            // A component that asks for HttpClient gets this client, so its requests are served by
            // the in-memory server and not over the network.
            context.Services.AddSingleton(server.CreateClient());
        }

        public void Dispose()
        {
            context.Dispose();
            server.Dispose();
            // The true argument removes the folder together with everything a test wrote into it.
            Directory.Delete(folder, true);
        }

        private IRenderedComponent<FileManager> Go(string remoteApi, string path)
        {
            var page = context.Render<FileManager>();
            // The inputs are queried again after each change, because a change re-renders the
            // page.
            page.FindAll("input")[0].Change(remoteApi);
            page.FindAll("input")[1].Change(path);
            page.Find("button").Click();
            return page;
        }

        [Fact]
        public void ListsDirectoriesThenFilesAndOpensADirectory()
        {
            Directory.CreateDirectory(Path.Combine(folder, "one", "inner"));
            Directory.CreateDirectory(Path.Combine(folder, "two"));
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
            File.WriteAllText(Path.Combine(folder, "b.txt"), "b");

            var page = Go("http://localhost/filemanager", folder);

            // The listing arrives over HTTP after the click, so the assertion is retried until a
            // later render makes it pass or the wait times out.
            page.WaitForAssertion(() => Assert.Equal(folder, page.Find("h3").TextContent));
            // Keeps only the text after the last space, which is the entry's name, whatever text
            // comes before it in the item.
            var items = page.FindAll("li").Select(item => item.TextContent.Split(' ').Last()).ToList();
            // Five entries are the parent entry, two directories and two files; "inner" sits one
            // level deeper and must not appear.
            Assert.Equal(5, items.Count);
            Assert.Equal("..", items[0]);
            // The file system fixes no order among names, so each group is sorted before
            // comparing, but directories must fill positions 1 to 2 and files positions 3 and 4.
            Assert.Equal(new[] { "one", "two" }, items.Skip(1).Take(2).OrderBy(name => name));
            Assert.Equal(new[] { "a.txt", "b.txt" }, items.Skip(3).OrderBy(name => name));

            // Of "..", "one", "two", "a.txt" and "b.txt", only the directory "one" ends with
            // "one".
            page.FindAll("li").First(item => item.TextContent.EndsWith("one")).Click();

            page.WaitForAssertion(() => Assert.Equal(Path.Combine(folder, "one"), page.Find("h3").TextContent));
            Assert.Equal(new[] { "..", "inner" }, page.FindAll("li").Select(item => item.TextContent.Split(' ').Last()));

            // The first item is the parent entry, so clicking it returns to the temp folder with
            // its five entries.
            page.FindAll("li")[0].Click();

            page.WaitForAssertion(() => Assert.Equal(folder, page.Find("h3").TextContent));
            Assert.Equal(5, page.FindAll("li").Count);
        }

        [Fact]
        public void OffersNoParentAtTheRoot()
        {
            // Lists this machine's real root, the one place where a parent entry must be missing.
            var page = Go("http://localhost/filemanager", "/");
            page.WaitForAssertion(() => Assert.Equal("/", page.Find("h3").TextContent));
            Assert.DoesNotContain(page.FindAll("li"), item => item.TextContent.EndsWith(".."));
        }

        [Fact]
        public void ShowsErrors()
        {
            var missing = Path.Combine(folder, "missing");
            var page = Go("http://localhost/filemanager", missing);
            // The expected text is the message the API returns for a missing directory; neither a
            // heading nor a list is rendered in that case.
            page.WaitForAssertion(() => Assert.Contains(page.FindAll("p"), p => p.TextContent == "Directory not found: " + missing));
            Assert.Empty(page.FindAll("h3"));
            Assert.Empty(page.FindAll("li"));

            // A new page instance in the same context is rendered; the base path "nothing" makes
            // the server answer 404, and the exception's text, starting with its type name, is
            // expected in a paragraph.
            page = Go("http://localhost/nothing", folder);
            page.WaitForAssertion(() => Assert.Contains(page.FindAll("p"), p => p.TextContent.StartsWith("System.Net.Http.HttpRequestException") && p.TextContent.Contains("404")));
            Assert.Empty(page.FindAll("h3"));
        }
    }
}
