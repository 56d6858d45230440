// Stand-in for Unity's UI Text, not Unity itself: it holds its text and colour, white and opaque
// at first as Unity's UI graphics are.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }
}
