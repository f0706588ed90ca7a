// Stand-in for Unity's VideoPlayer (UnityEngine.Video): there is no screen to play on; it keeps whether it plays.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            this.isPlaying = true;
        }

        public void Stop()
        {
            this.isPlaying = false;
        }
    }
}
