/// <summary>
/// Runs once when the intro scene starts. It sets up the in-app purchase, ad and analytics plugins
/// and requests store product data. Then it waits logoDisplayTime seconds and loads the scene named
/// by levelToLoad. All of this happens inside the Start coroutine, so the plugin setup calls are
/// issued before the wait begins.
/// </summary>
[System.Serializable]
public class IntroController : UnityEngine.MonoBehaviour
{
    public float logoDisplayTime;

    public string levelToLoad;

    public IntroController()
    {
        levelToLoad = string.Empty;
    }

    public System.Collections.IEnumerator Start()
    {
        // The two arrays list the same eight products in the same order. requestProductData
        // receives the iOS list first and the Android list second.
        string[] androidSkus = new string[]{"3shields", "3freeze", "3extinguish", "3movepacks", "3removered", "skiplevel", "morelives", "removeads"};
        string[] iosProductIds = new string[]{"3Shields", "3Freeze", "3Extinguish", "3MovePacks", "3RemoveRed", "SkipLevel", "MoreLives", "RemoveAdsForever"};
        IAP.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
        IAP.requestProductData(iosProductIds, androidSkus, productList => UnityEngine.Debug.Log("Product list received"));
        AdMob.init("YOUR_ADMOB_PUBLISHER_ID", "YOUR_ADMOB_PUBLISHER_ID");
        AdMob.setTestDevices(new string[]{"YOUR_TEST_DEVICE_ID", "TestDeviceOne", "TestDeviceTwo"});
        FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);
        // WaitForSeconds uses scaled game time, so a time scale of 0 would hold the intro here.
        yield return new UnityEngine.WaitForSeconds(logoDisplayTime);
        UnityEngine.Application.LoadLevel(levelToLoad);
    }

    public virtual void Main()
    {
    }
}
