// Stands in for Unity's UnityEngine.UI.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
