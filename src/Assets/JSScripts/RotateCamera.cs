/// <summary>
/// Forwards button presses and releases to GAME_CONTROLLER. A press sends RotateLeft or
/// RotateRight, depending on direction, and any release sends StopRotating.
/// </summary>
[System.Serializable]
public class RotateCamera : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Only "left" and "right" trigger a rotation. With any other value a press does nothing, but a
    /// release still sends StopRotating.
    /// </summary>
    public string direction;

    public UnityEngine.GameObject GameController;

    public RotateCamera()
    {
        this.direction = "left";
    }

    public virtual void Start()
    {
        GameController = UnityEngine.GameObject.Find("GAME_CONTROLLER");
    }

    public virtual void Update()
    {
    }

    public virtual void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            if (direction == "left")
            {
                GameController.SendMessage("RotateLeft");
            }
            if (direction == "right")
            {
                GameController.SendMessage("RotateRight");
            }
        }
        else
        {
            GameController.SendMessage("StopRotating");
        }
    }

    public virtual void Main()
    {
    }
}
