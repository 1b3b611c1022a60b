/// <summary>
/// Keeps the BannerExample taken in Init and asks it to show a banner, so Init must run first.
/// </summary>
public class ADManager : SingletonMono<ADManager>
{
    private BannerExample mBanner;

    public override void Init()
    {
        base.Init();

        mBanner = gameObject.GetComponentSafe<BannerExample>();
    }

    public void ShowBannerAD()
    {
        mBanner.LoadAndShowBanner();
    }
}
