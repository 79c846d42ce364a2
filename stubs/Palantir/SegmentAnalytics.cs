// Stand-in for the Palantir.Analytics library's Segment client: the service is a server, so the
// events are kept here and reported through the log delegate instead of sent.
#region

using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Segment;

#endregion

namespace Palantir.Analytics
{
    public class SegmentAnalytics : IAnalytics
    {
        private readonly LogDelegate _logger;

        /// <summary>
        /// Every event tracked, oldest first; events come from worker threads.
        /// </summary>
        public ConcurrentQueue<(string Event, IDictionary<string, object> Properties)> Tracked { get; } =
            new ConcurrentQueue<(string Event, IDictionary<string, object> Properties)>();

        public SegmentAnalytics(LogDelegate logger)
        {
            _logger = logger;
        }

        public Task Track(string eventName, IDictionary<string, object> properties)
        {
            Tracked.Enqueue((eventName, properties));
            _logger?.Invoke("Track " + eventName + ": " +
                            string.Join(", ", properties.Select(p => p.Key + "=" + p.Value)));
            return Task.CompletedTask;
        }
    }
}
