// Stand-in for Unity's UI Text, not Unity itself: it holds its text and colour.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }
}
