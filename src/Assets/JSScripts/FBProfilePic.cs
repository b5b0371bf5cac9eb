/// <summary>
/// LoadPic, run as a coroutine, fetches the Graph API picture for the stored id, waits for the
/// request, then sets this object's UITexture to the returned image.
/// </summary>
[System.Serializable]
public class FBProfilePic : UnityEngine.MonoBehaviour
{
    public string id;

    public FBProfilePic()
    {
        this.id = string.Empty;
    }

    public System.Collections.IEnumerator LoadPic()
    {
        UnityEngine.WWW picRequest = new UnityEngine.WWW("https://graph.facebook.com/" + this.id + "/picture");
        yield return picRequest;
        UITexture picTexture = this.GetComponent("UITexture") as UITexture;
        picTexture.mainTexture = picRequest.texture;
    }

    public virtual void Main()
    {
    }
}
