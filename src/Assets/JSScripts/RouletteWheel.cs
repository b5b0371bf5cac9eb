/// <summary>
/// Makes objects that touch the wheel ride along with it. On collision, each contact's collider is
/// parented to the wheel. When contact ends, the other object's transform is unparented.
/// </summary>
[System.Serializable]
public class RouletteWheel : UnityEngine.MonoBehaviour
{
    public RouletteWheel()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        int index = 0;
        UnityEngine.ContactPoint[] contacts = collision.contacts;
        for (int count = contacts.Length; index < count; index++)
        {
            // Each contact point repeats the assignment, so several contacts with one object just
            // set the same parent again.
            contacts[index].otherCollider.transform.parent = this.transform;
        }
    }

    public virtual void OnCollisionExit(UnityEngine.Collision collisionInfo)
    {
        // collisionInfo.transform belongs to the other object, so leaving always moves it to the
        // scene root, even if it had a different parent before.
        collisionInfo.transform.parent = null;
    }

    public virtual void Main()
    {
    }
}
