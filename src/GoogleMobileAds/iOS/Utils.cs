using System;

using UnityEngine;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.iOS
{
    #region Helper classes.

    // This class contains utility functions shared by all iOS bindings.
    internal class Utils
    {
        // Builds the ad request from C# to a pointer.
        public static IntPtr BuildAdRequest(AdRequest request)
        {
            // Create native DFP request.
            IntPtr requestPtr = Externs.GADUCreateRequest();

            // Add keywords.
            foreach (string keyword in request.Keywords)
            {
                // Keywords, then test devices, are added one native call each in list order; an
                // empty list adds nothing.
                Externs.GADUAddKeyword(requestPtr, keyword);
            }

            // Add test devices.
            foreach (string testDevice in request.TestDevices)
            {
                Externs.GADUAddTestDevice(requestPtr, testDevice);
            }

            // Add birthday
            if (request.Birthday != null)
            {
                // The null check above ensures the nullable cast has a value; only year, month and
                // day are passed, so the time of day is dropped.
                DateTime birthday = (DateTime)request.Birthday;
                Externs.GADUSetBirthday(requestPtr, birthday.Year, birthday.Month, birthday.Day);
            }

            // Add gender
            if (request.Gender != null)
            {
                // The enum is sent as its integer value, so reordering its members changes what is
                // sent.
                Externs.GADUSetGender(requestPtr, (int)request.Gender);
            }

            // Add tagForChildDirectedTreatment
            if (request.TagForChildDirectedTreatment != null)
            {
                Externs.GADUTagForChildDirectedTreatment(requestPtr, (bool)request.TagForChildDirectedTreatment);
            }

            // Add extra parameters.
            foreach (var item in request.Extras)
            {
                Externs.GADUSetExtra(requestPtr, item.Key, item.Value);
            }

            Externs.GADUSetRequestAgent(requestPtr, "unity-3.0.3");

            return requestPtr;
        }
    }

    #endregion
}
