/*
 * Search results held as a list or a query, with counts.
 */
using System.Collections.Generic;
using System.Linq;

namespace Blog.Shared
{
    public record SearchResult<T>(IEnumerable<T> Result = null , IQueryable<T> QueryableResult =null, int TotalCount=0, int Count=0)
    {
        public SearchResult<T> AsEnumerable()
        {
            // The query wins over Result when set; counts are copied unchanged.
            return this with { Result = QueryableResult?.AsEnumerable() ?? Result, QueryableResult = null };
        }
    }
}
