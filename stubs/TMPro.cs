// A plain stand-in of TextMeshPro's text component: it only holds its text.
namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text;
    }
}
