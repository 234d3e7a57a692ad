/*
 * Fills every part of one AdRequest, converts it with Utils.BuildAdRequest and checks, in order,
 * the calls the stub bridge recorded for the returned handle.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GoogleMobileAds.iOS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdRequestTests
{
    [Fact]
    public void BuildAdRequestSendsEachPartToTheNativeRequest()
    {
        var request = new AdRequest
        {
            Keywords = { "lion", "savanna" },
            TestDevices = { "device-1" },
            Birthday = new DateTime(2001, 2, 3, 14, 30, 0),
            Gender = Gender.Female,
            TagForChildDirectedTreatment = true,
            Extras = { ["color_bg"] = "000000" },
        };

        var calls = Externs.Calls(Utils.BuildAdRequest(request));

        // The birthday keeps year, month and day without zero padding and drops the time of day;
        // Female arrives as code 2.
        Assert.Equal(new List<string> { "keyword lion", "keyword savanna", "test device device-1", "birthday 2001-2-3",
            "gender 2", "child-directed True", "extra color_bg=000000", "agent unity-3.0.3" }, calls);
    }
}
