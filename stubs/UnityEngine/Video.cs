// Stand-in for Unity's VideoPlayer (UnityEngine.Video): there is no screen to play on, so playing and stopping do nothing.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
