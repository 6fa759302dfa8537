/*
 * Defaults: start index 0, Count -1, no keyword.
 */
namespace Blog.Shared
{
    public record SearchRequest(int Index=0, int Count=-1, string Keyword=null);
}
