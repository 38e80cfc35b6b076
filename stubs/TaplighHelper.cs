// Stand-in for the rewarded-video ad service: no ad is shown; it prints the ad zone and reports
// the video as watched. A test's own call can set Fail to make it report failure instead.
using System;

public class TaplighHelper
{
    static TaplighHelper _instance = new TaplighHelper();
    public bool Fail;

    public static TaplighHelper Instance
    {
        get { return _instance; }
    }

    public void LoadAd(string zoneId, Action onDone, Action onFailed)
    {
        Console.WriteLine("ad " + zoneId + (Fail ? ": failed" : ": watched"));
        if (Fail)
            onFailed();
        else
            onDone();
    }
}
