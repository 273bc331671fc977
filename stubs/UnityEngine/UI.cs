// Stand-in for Unity's UI package: only the members that the game's scripts call.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Slider : Component
    {
        public float value;
    }
}
