// Stand-in for the Google Mobile Ads plugin: the request type src/ reads, and the native iOS
// bridge (Externs), which here keeps each request in memory and records every call made on it, in
// order, so that what was built can be read back.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum Gender { Unknown, Male, Female }

    public class AdRequest
    {
        public List<string> Keywords = new List<string>();
        public List<string> TestDevices = new List<string>();
        public DateTime? Birthday;
        public Gender? Gender;
        public bool? TagForChildDirectedTreatment;
        public Dictionary<string, string> Extras = new Dictionary<string, string>();
    }
}

namespace GoogleMobileAds.iOS
{
    internal static class Externs
    {
        static readonly List<List<string>> requests = new List<List<string>>();

        public static IntPtr GADUCreateRequest()
        {
            requests.Add(new List<string>());
            return (IntPtr)requests.Count;
        }

        /// <summary>The calls made on a request, one line each.</summary>
        public static List<string> Calls(IntPtr request) => requests[(int)request - 1];

        public static void GADUAddKeyword(IntPtr request, string keyword) { Calls(request).Add("keyword " + keyword); }
        public static void GADUAddTestDevice(IntPtr request, string deviceId) { Calls(request).Add("test device " + deviceId); }
        public static void GADUSetBirthday(IntPtr request, int year, int month, int day) { Calls(request).Add($"birthday {year}-{month}-{day}"); }
        public static void GADUSetGender(IntPtr request, int genderCode) { Calls(request).Add("gender " + genderCode); }
        public static void GADUTagForChildDirectedTreatment(IntPtr request, bool childDirected) { Calls(request).Add("child-directed " + childDirected); }
        public static void GADUSetExtra(IntPtr request, string key, string value) { Calls(request).Add($"extra {key}={value}"); }
        public static void GADUSetRequestAgent(IntPtr request, string requestAgent) { Calls(request).Add("agent " + requestAgent); }
    }
}
