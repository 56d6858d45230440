// Stand-ins for EasyMobile types that the first commit's files name but never use: empty.
namespace EasyMobile
{
    public class AnimatedClip
    {
    }

    public class SavedGame
    {
    }
}
