// Stand-in for Plugin.Geolocator: the device's location service. This machine has no location,
// so it is never available and finds nothing.
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace Plugin.Geolocator
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class Address
    {
        public string CountryName { get; set; }
    }

    public class GeolocatorImplementation
    {
        public bool IsGeolocationAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// The last position found, or null when there is none.
        /// </summary>
        public Task<Position> GetLastKnownLocationAsync()
        {
            return Task.FromResult<Position>(null);
        }

        public Task<Position> GetPositionAsync()
        {
            return Task.FromException<Position>(new InvalidOperationException("This device has no location."));
        }

        public Task<IEnumerable<Address>> GetAddressesForPositionAsync(Position position)
        {
            return Task.FromResult(Enumerable.Empty<Address>());
        }
    }

    public static class CrossGeolocator
    {
        /// <summary>
        /// The service runs on this platform, though it finds no location.
        /// </summary>
        public static bool IsSupported
        {
            get { return true; }
        }

        public static GeolocatorImplementation Current { get; } = new GeolocatorImplementation();
    }
}
