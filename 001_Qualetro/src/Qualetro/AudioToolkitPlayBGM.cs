/*
 * Plays background music chosen from serialized entries and keeps it in step with the
 * SETTING_USE_BGM setting. Start subscribes to that setting and may auto-play one entry, and
 * OnDestroy unsubscribes. The non-generic class remembers the last entry played in music, which
 * the setting handler replays or stops. The generic class looks entries up by a key of type T and
 * exposes the last awoken instance. AudioToolkitPlayEvent<T> plays the entry whose key equals each
 * event of type T published on the event bus.
 */
namespace Qualetro
{
    public class AudioToolkitPlayBGM : Qualetro.AudioToolkitPlayMultiBase
    {
        [UnityEngine.SerializeField]
        protected float fadeOut;
        [UnityEngine.SerializeField]
        protected bool autoPlay;
        [UnityEngine.SerializeField]
        protected int autoPlayTargetIndex;

        private Qualetro.AudioToolkitItemInfo music;

        private void Start()
        {
            DataContext.Instance.GetData(BindingDataType.SETTING_USE_BGM).onValueChanged += OnUseBGMChanged;
            // Auto-play picks by list position, not by key; an index at or past the count plays
            // nothing.
            if (autoPlay && autoPlayTargetIndex < items.Count)
            {
                Play(items[autoPlayTargetIndex].value);
            }
        }

        private void OnDestroy()
        {
            DataContext.Instance.GetData(BindingDataType.SETTING_USE_BGM).onValueChanged -= OnUseBGMChanged;
        }

        protected void Play(Qualetro.AudioToolkitItemInfo info)
        {
            music = info;
            AudioToolkitUtil.Play(info);
        }

        protected void Stop(Qualetro.AudioToolkitItemInfo info, float fadeOut)
        {
            // Clearing music keeps a later change of the setting from restarting a track that was
            // stopped on purpose.
            music = null;
            AudioToolkitUtil.Stop(info, fadeOut);
        }

        // Turning the music setting off stops the music; turning it on plays it again.
        private void OnUseBGMChanged(IDataProvider provider)
        {
            // Stopping through the setting leaves music set, which is what lets the same entry
            // resume when the setting comes back on.
            if (music == null) return;

            if (AudioToolkitUtil.useBGM)
            {
                AudioToolkitUtil.Play(music);
            }
            else
            {
                AudioToolkitUtil.StopMusic(fadeOut);
            }
        }
    }

    public class AudioToolkitPlayBGM<T> : Qualetro.AudioToolkitPlayBGM
    {
        protected System.Collections.Generic.Dictionary<T, Qualetro.AudioToolkitItemInfo> table;
        protected T autoPlayTarget;

        public static Qualetro.AudioToolkitPlayBGM<T> instance { get; protected set; }

        protected override void PrepareTable()
        {
            table = AudioToolkitPlayMultiBase<T>.CreateTable(items);
        }

        protected override void OnAwake()
        {
            // Each Awake overwrites instance, so with several of these in a scene the last one
            // awoken wins.
            instance = this;
        }

        public void Play(T key)
        {
            Qualetro.AudioToolkitItemInfo info;
            // A key missing from the table is ignored.
            if (table.TryGetValue(key, out info)) Play(info);
        }

        public void Stop(T key, float fadeOut = 0f)
        {
            Qualetro.AudioToolkitItemInfo info;
            if (table.TryGetValue(key, out info)) Stop(info, fadeOut);
        }
    }

    public class AudioToolkitPlayEvent<T> : Qualetro.AudioToolkitPlayMultiBase<T>
    {
        protected override void PrepareTable()
        {
            base.PrepareTable();
        }

        protected override void OnAwake()
        {
            // Runs after PrepareTable, so the table is already filled before the first event can
            // arrive.
            EventBusSystem.EventBus.Subscribe<T>(OnEvent);
        }

        private void OnDestroy()
        {
            EventBusSystem.EventBus.Unsubscribe<T>(OnEvent);
        }

        protected virtual void OnEvent(T e)
        {
            Play(e);
        }
    }
}
