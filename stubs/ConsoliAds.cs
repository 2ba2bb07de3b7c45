// A stand-in for the ConsoliAds ad SDK: it prints what was asked and keeps whether the banner
// shows. No ad is fetched or shown.
public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();
    public string productName = "Game";

    public void LogScreen(string text)
    {
        System.Console.WriteLine("ads: screen " + text);
    }
}

public static class ConsoliPELDERIXUtills
{
    public static bool bannerShowing;

    public static void showBanner()
    {
        bannerShowing = true;
        System.Console.WriteLine("ads: banner shown");
    }

    public static void hideBanner()
    {
        bannerShowing = false;
        System.Console.WriteLine("ads: banner hidden");
    }

    public static void showAd(int index)
    {
        System.Console.WriteLine("ads: full-screen ad " + index);
    }
}
