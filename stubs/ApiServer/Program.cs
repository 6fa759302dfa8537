// Stand-in for the blog's API server, which is not part of this project: only the file manager's
// list endpoint, answered from this machine's file system through Blog.Shared's own models.
using Blog.Shared;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using System.IO;
using System.Linq;
using static Blog.Shared.FileManagerModel;

namespace Blog.ApiServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddCors();
            var app = builder.Build();
            app.UseCors(policy => policy.AllowAnyOrigin());
            app.MapGet("/filemanager/list", (string path) =>
            {
                var directory = FileManagerModel.DirectoryInfo.Create(path);
                if (directory == null)
                    return new DirectoryListResult { Path = path, ErrorMessage = "Directory not found: " + path };
                return new DirectoryListResult
                {
                    Path = directory.Path,
                    Directories = Directory.GetDirectories(directory.Path).Select(FileManagerModel.DirectoryInfo.Create),
                    Files = Directory.GetFiles(directory.Path).Select(FileManagerModel.FileInfo.Create)
                };
            });
            app.Run();
        }
    }
}
