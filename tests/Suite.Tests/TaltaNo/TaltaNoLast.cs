using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCollectionOrderer("Suite.Tests.TaltaNo.TaltaNoLast", "Suite.Tests")]

namespace Suite.Tests.TaltaNo
{
    /// <summary>
    /// The usual collection order, with 035's collection last: the running program sets the shared CAD
    /// libraries' process-wide settings (e.g. arc resolution), which other areas' tests expect at their defaults.
    /// </summary>
    public class TaltaNoLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return new DefaultTestCollectionOrderer().OrderTestCollections(collections).OrderBy(c => c.DisplayName == "TaltaNo" ? 1 : 0).ToList();
        }
    }
}
