// Stand-in for TextMesh Pro's TextMeshProUGUI: holds the text it would draw.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }
}
