// Stand-in for the reverse geocoding web service (Google-style geocode XML API):
// answers GET ...?latlng=LAT,LNG with the nearest place (within 1 km) from a places file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

namespace Geocoder
{
    internal class Place
    {
        public double Lat, Lng;
        public string Address;
    }

    internal static class Program
    {
        private const double MaxDistanceKm = 1.0;
        private const string XmlHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

        private static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono Geocoder.exe PORT PLACES_FILE");
                return 2;
            }

            List<Place> places = LoadPlaces(args[1]);
            string prefix = "http://127.0.0.1:" + port + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Geocoder listening on " + prefix);
            Console.Out.Flush();

            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Handle(ctx, places);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("error: " + ex.Message);
                }
            }
        }

        private static List<Place> LoadPlaces(string path)
        {
            var places = new List<Place>();
            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(path))
            {
                lineNo++;
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] parts = line.Split(new[] { ',' }, 3);
                double lat, lng;
                if (parts.Length != 3 || !TryParseDeg(parts[0], out lat) || !TryParseDeg(parts[1], out lng))
                {
                    Console.Error.WriteLine("places file line " + lineNo + " ignored: " + raw);
                    continue;
                }
                places.Add(new Place { Lat = lat, Lng = lng, Address = parts[2].Trim() });
            }
            Console.Error.WriteLine("loaded " + places.Count + " places from " + path);
            return places;
        }

        private static bool TryParseDeg(string s, out double value)
        {
            return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static void Handle(HttpListenerContext ctx, List<Place> places)
        {
            // Only the latlng query value is read; the request path, the HTTP method and any key
            // or other parameter are ignored, whereas Google's Geocoding API answers
            // REQUEST_DENIED when no valid key is given.
            string latlng = ctx.Request.QueryString["latlng"];
            string body;
            string status;
            double lat = 0, lng = 0;
            string[] parts = latlng == null ? null : latlng.Split(',');

            if (parts == null || parts.Length != 2
                || !TryParseDeg(parts[0], out lat) || !TryParseDeg(parts[1], out lng)
                || lat < -90 || lat > 90 || lng < -180 || lng > 180)
            {
                status = "INVALID_REQUEST";
                body = XmlHeader + "<GeocodeResponse><status>INVALID_REQUEST</status></GeocodeResponse>";
            }
            else
            {
                Place best = null;
                double bestKm = double.MaxValue;
                foreach (Place p in places)
                {
                    double km = HaversineKm(lat, lng, p.Lat, p.Lng);
                    if (km < bestKm) { bestKm = km; best = p; }
                }
                if (best != null && bestKm <= MaxDistanceKm)
                {
                    status = "OK (" + bestKm.ToString("0.000", CultureInfo.InvariantCulture) + " km: " + best.Address + ")";
                    // The reply always holds a single result with just a fixed street_address type
                    // and formatted_address, while Google's XML reply also carries
                    // address_component and geometry elements in each result and often lists
                    // several results.
                    body = XmlHeader + "<GeocodeResponse><status>OK</status><result><type>street_address</type>"
                         + "<formatted_address>" + SecurityElement.Escape(best.Address) + "</formatted_address>"
                         + "</result></GeocodeResponse>";
                }
                else
                {
                    status = "ZERO_RESULTS";
                    body = XmlHeader + "<GeocodeResponse><status>ZERO_RESULTS</status></GeocodeResponse>";
                }
            }

            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + ctx.Request.HttpMethod + " "
                                    + ctx.Request.RawUrl + " -> " + status);

            byte[] bytes = new UTF8Encoding(false).GetBytes(body);
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "application/xml; charset=UTF-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.OutputStream.Close();
        }

        private static double HaversineKm(double lat1, double lng1, double lat2, double lng2)
        {
            const double R = 6371.0;
            double dLat = ToRad(lat2 - lat1);
            double dLng = ToRad(lng2 - lng1);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                     + Math.Cos(ToRad(lat1)) * Math.Cos(ToRad(lat2)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * R * Math.Asin(Math.Min(1.0, Math.Sqrt(a)));
        }

        private static double ToRad(double deg)
        {
            return deg * Math.PI / 180.0;
        }
    }
}
