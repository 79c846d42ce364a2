/*
 * Sends game events through a Segment-based analytics class. Each event carries device type,
 * platform, manufacturer and device name alongside its own fields. Every public event method
 * builds a property dictionary and calls Track inside a thread-pool task. LoadedApp awaits Track;
 * the other event methods start it without awaiting. GetLocation asks for location permission when
 * needed and returns a country name, or "unavailable" when anything fails.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using OppositesLib;

using Palantir.Analytics;

using Plugin.DeviceInfo;
using Plugin.Geolocator;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

using static Segment;

namespace Opposites
{
    public class GameAnalytics : SegmentAnalytics
    {
        public GameAnalytics(LogDelegate logger = null) : base(logger)
        {
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so callers must not have added any of these
        /// four keys already.
        /// </summary>
        protected void AddSharedEventProperties(IDictionary<string, object> properties)
        {
            properties.Add("deviceCategory", CrossDeviceInfo.Current.Idiom.ToString());
            properties.Add("platform", CrossDeviceInfo.Current.Platform.ToString());
            properties.Add("manufacturer", CrossDeviceInfo.Current.Manufacturer);
            properties.Add("deviceName", CrossDeviceInfo.Current.DeviceName);
        }

        private async Task<string> GetLocation()
        {
            var location = "unavailable";

            // Any exception, whether from permissions, the position fix or the address lookup,
            // leaves the result as "unavailable".
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location);
                // Permission is requested only when the first check did not report it as granted.
                // The result of the request replaces the status.
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Location });
                    status = results[Permission.Location];
                }

                if (status == PermissionStatus.Granted && IsLocationAvailable())
                {
                    // Tries the cached location first and asks for a fresh fix only when none is
                    // cached.
                    var position = await CrossGeolocator.Current.GetLastKnownLocationAsync();

                    if (position == null)
                    {
                        position = await CrossGeolocator.Current.GetPositionAsync();
                    }

                    var addresses = await CrossGeolocator.Current.GetAddressesForPositionAsync(position);
                    // When there are several addresses, the last one's country name is the one
                    // kept.
                    foreach (var a in addresses)
                    {
                        location = a.CountryName;
                    }
                }

            }
            catch (Exception) { }

            return location;
        }

        public Task LoadedApp() => Task.Run(async () =>
        {
            Dictionary<string, object> properties = new Dictionary<string, object>();

            AddSharedEventProperties(properties);

            await Track("Loaded App", properties);

        });

        /// <summary>
        /// Both conditions must hold: the platform must support geolocation, and it must currently
        /// be available.
        /// </summary>
        public bool IsLocationAvailable() => CrossGeolocator.IsSupported && CrossGeolocator.Current.IsGeolocationAvailable;

        public Task StartGame(bool singlePlayer) => Task.Run(() =>
        {
            Dictionary<string, object> properties = new Dictionary<string, object>
            {
                { "numPlayer", singlePlayer ? "1" : "2" }
            };
            AddSharedEventProperties(properties);

            // Track's task is not awaited here, so the returned task can complete before the event
            // is actually sent.
            Track("Start Game", properties);
        });

        /// <summary>
        /// The winner is "1" when p1won is true and "2" otherwise, whatever the player count.
        /// </summary>
        public Task GameEnded(bool singlePlayer, bool p1won) => Task.Run(() =>
        {
            Dictionary<string, object> properties = new Dictionary<string, object>
            {
                { "numPlayer", singlePlayer ? "1" : "2" },
                { "winner", p1won ? "1" : "2" }
            };
            AddSharedEventProperties(properties);

            Track("Game Ended", properties);
        });

        public Task PlayerStats(ScoreCard score, bool combined) => Task.Run(() =>
        {
            // The counts and score are passed as their own values. The two flags are sent as the
            // strings "True" or "False".
            Dictionary<string, object> properties = new Dictionary<string, object>
            {
                { "side", score.IsPlayerOne ? "1" : "2" },
                { "isAI", score.IsAi.ToString() },
                { "singles", score.Singles },
                { "doubles", score.Doubles },
                { "triples", score.Triples },
                { "quads", score.Quads },
                { "score", score.Score },
                { "highestCombo", score.HighestCombo },
                { "numCombos", score.NumCombos },
                { "avgCombo", score.AvgCombo },
                { "combinedScorecard", combined.ToString() }
            };
            AddSharedEventProperties(properties);

            Track("Player Stats", properties);
        });
    }
}
