// The Heyzap ad service's stand-in: a plain stand-in that shows no ads. It holds only the calls
// that chartboostShow makes; each prints what it does, and a video fetched for a tag stays
// available until it is shown.
using System;
using System.Collections.Generic;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int options)
    {
        Console.WriteLine("Heyzap: started for " + publisherId);
    }
}

public static class HZVideoAd
{
    static readonly HashSet<string> fetchedTags = new HashSet<string>();

    public static void fetch(string tag)
    {
        fetchedTags.Add(tag);
        Console.WriteLine("Heyzap: video fetched for " + tag);
    }

    public static bool isAvailable(string tag)
    {
        return fetchedTags.Contains(tag);
    }

    public static void show(string tag)
    {
        fetchedTags.Remove(tag);
        Console.WriteLine("Heyzap: video shown for " + tag);
    }
}

public static class HZInterstitialAd
{
    public static void show(string tag)
    {
        Console.WriteLine("Heyzap: interstitial shown for " + tag);
    }
}
