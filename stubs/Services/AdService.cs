// Stand-in for the ad service behind MainMenuManager.showTapdaq; no ads: it records the requests.
public static class AdService
{
    public static int ShownCount;
    public static string LastPlacement;

    public static void ShowAd(string placement)
    {
        ShownCount++;
        LastPlacement = placement;
    }
}
