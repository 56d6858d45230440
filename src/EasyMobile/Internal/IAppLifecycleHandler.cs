/*
 * Declares callbacks for application focus, pause and quit events.
 */
namespace EasyMobile.Internal
{
    public interface IAppLifecycleHandler
    {
        void OnApplicationFocus(bool isFocus);

        void OnApplicationPause(bool isPaused);

        void OnApplicationQuit();
    }
}
