/*
 * Holds a host lookup result: the name, alias names and address strings.
 */
using System.Collections.Generic;

namespace Blog.Shared
{
    public class DnsQueryResult
    {
        public string Hostname { get; set; }
        public IEnumerable<string> Aliases { get; set; }
        public IEnumerable<string> Addresses { get; set; }
    }
}
