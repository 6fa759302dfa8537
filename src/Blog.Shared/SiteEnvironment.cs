/*
 * Fixed absolute base addresses for the client app site and the server site.
 */
namespace Blog.Shared
{
    public static class SiteEnvironment
    {
        public static readonly string BlazorAppSite = "https://site.example";
        public static readonly string ServerSite = "https://api.site.example";
    }
}
