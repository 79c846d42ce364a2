// Stand-in for the Palantir.Analytics library: sends named events with properties to an analytics service.
#region

using System.Collections.Generic;
using System.Threading.Tasks;

#endregion

namespace Palantir.Analytics
{
    public interface IAnalytics
    {
        Task Track(string eventName, IDictionary<string, object> properties);
    }
}
