namespace Qualetro
{
    /// <summary>
    /// The audio layer's object, kept across scenes: AudioToolkit plays on its children, and its
    /// database lists the items.
    /// </summary>
    public class AudioToolkitManager : SingletonMB<AudioToolkitManager>
    {
        public AudioToolkitDatabase database
        {
            get { return AudioToolkitDatabase.Instance; }
        }
    }
}
