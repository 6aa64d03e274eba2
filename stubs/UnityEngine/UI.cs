// Stand-in for the Unity engine's UI components.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text = string.Empty;
}

public class InputField : MonoBehaviour
{
    public string text = string.Empty;
}

public class Button : MonoBehaviour
{
    public bool interactable = true;
}
