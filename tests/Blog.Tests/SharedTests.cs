/*
 * Checks the shared model helpers. The tests cover the file and directory factories, which give
 * null for paths that are missing or of the wrong kind, and SearchResult's switch from a queryable
 * to an enumerable result. They also check the derived Fahrenheit temperature and that
 * BridgeInfo's JSON keeps the name but leaves out the secret and the connection id.
 */
using Blog.Shared;
using Blog.Shared.Models;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Blog.Tests
{
    public class SharedTests
    {
        [Fact]
        public void FileInfoCreate()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            var file = Path.Combine(folder, "note.txt");
            File.WriteAllText(file, "hello");
            try
            {
                Assert.Null(FileManagerModel.FileInfo.Create(Path.Combine(folder, "missing.txt")));
                // An existing directory is not a file, so the file factory gives null for it too.
                Assert.Null(FileManagerModel.FileInfo.Create(folder));
                var info = FileManagerModel.FileInfo.Create(file);
                // "hello" is written as five UTF-8 bytes, so Size is 5; Extension keeps the
                // leading dot.
                Assert.Equal((file, "note.txt", 5L, ".txt"), (info.Path, info.Name, info.Size.Value, info.Extension));
            }
            finally
            {
                // The temp folder is removed even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DirectoryInfoCreate()
        {
            // A fresh GUID under the temp path names a directory that does not exist.
            Assert.Null(FileManagerModel.DirectoryInfo.Create(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())));
            var info = FileManagerModel.DirectoryInfo.Create(".");
            // "." comes back as the full path of the current directory, not as the relative form.
            Assert.Equal(Directory.GetCurrentDirectory(), info.Path);
        }

        [Fact]
        public void SearchResultAsEnumerable()
        {
            // AsEnumerable takes its items from the queryable (2, 3) instead of the array and
            // clears the queryable, while the third and fourth arguments come back as TotalCount
            // and Count.
            var result = new SearchResult<int>(new[] { 1 }, new[] { 2, 3 }.AsQueryable(), 10, 2).AsEnumerable();
            Assert.Equal(new[] { 2, 3 }, result.Result);
            Assert.Null(result.QueryableResult);
            Assert.Equal((10, 2), (result.TotalCount, result.Count));
            // With only an array given, that array stays the Result.
            Assert.Equal(new[] { 1 }, new SearchResult<int>(new[] { 1 }).AsEnumerable().Result);
        }

        [Fact]
        public void WeatherForecastTemperatureF()
        {
            // 20 °C is expected to give 67, while exact arithmetic gives 68, so this pins how the
            // conversion rounds.
            Assert.Equal(67, new WeatherForecast { TemperatureC = 20 }.TemperatureF);
            // With TemperatureC left unset, the derived value is null, not a number.
            Assert.Null(new WeatherForecast().TemperatureF);
        }

        [Fact]
        public void BridgeInfoJsonLeavesOutSecrets()
        {
            // Only the values are searched for in the JSON, so the check holds whatever the
            // property names are.
            var json = JsonSerializer.Serialize(new BridgeInfo { Name = "bridge", Secret = "hidden", ConnectionId = "connection" });
            Assert.Contains("bridge", json);
            Assert.DoesNotContain("hidden", json);
            Assert.DoesNotContain("connection", json);
        }
    }
}
