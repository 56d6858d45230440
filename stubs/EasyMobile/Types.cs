// Stand-ins for EasyMobile types that the scripts in src/ name but never use: empty.
namespace EasyMobile
{
    public class AnimatedClip
    {
    }

    public class SavedGame
    {
    }
}
