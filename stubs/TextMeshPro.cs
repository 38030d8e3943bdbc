// Stand-in for TextMeshPro (a Unity asset-store package): the text is kept, not drawn.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text;

        public void SetText(string format, float arg0)
        {
            text = string.Format(format, arg0);
        }
    }
}
