// Stand-in for the Spine runtime and its Unity components: skeletons play animation names on
// tracks and keep that state. The art is blank, so animations have no length and raise no events.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        public string Name;
        /// <summary>
        /// Always zero in this stub, while Spine gives the animation's length from the skeleton
        /// data, so every entry here reads as complete at once.
        /// </summary>
        public float Duration { get { return 0f; } }
        public Animation(string nameIn) { Name = nameIn; }
    }

    public class EventData
    {
        public string Name;
        public EventData(string nameIn) { Name = nameIn; }
    }

    public class Event
    {
        public EventData Data;
        public Event(EventData dataIn) { Data = dataIn; }
    }

    public class TrackEntry
    {
        public Animation Animation;
        public bool Loop;
        public float TimeScale = 1f;
        public float TrackTime;
        public bool IsComplete { get { return TrackTime >= Animation.Duration; } }
    }

    public class AnimationState
    {
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);
        public event TrackEntryEventDelegate Event;

        /// <summary>Each track: its current entry first, then what is queued after it.</summary>
        private readonly Dictionary<int, List<TrackEntry>> mTracks = new Dictionary<int, List<TrackEntry>>();

        private List<TrackEntry> track(int index)
        {
            if (!mTracks.TryGetValue(index, out List<TrackEntry> list)) { list = new List<TrackEntry>(); mTracks[index] = list; }
            return list;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            List<TrackEntry> list = track(trackIndex);
            return list.Count > 0 ? list[0] : null;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry { Animation = new Animation(animationName), Loop = loop };
            List<TrackEntry> list = track(trackIndex);
            // Keeps the entries queued after the one it replaces, unlike Spine, whose SetAnimation
            // discards them.
            if (list.Count > 0) list[0] = entry; else list.Add(entry);
            return entry;
        }

        /// <summary>
        /// The delay is ignored here, while in Spine it sets when the queued entry starts.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            var entry = new TrackEntry { Animation = new Animation(animationName), Loop = loop };
            track(trackIndex).Add(entry);
            return entry;
        }

        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration)
        {
            var entry = new TrackEntry { Animation = new Animation("<empty>") };
            List<TrackEntry> list = track(trackIndex);
            list.Clear();
            list.Add(entry);
            return entry;
        }

        /// <summary>Drops what is queued after the current entry on that track.</summary>
        public void ClearQueuedTracksForCurrentTrack(int trackIndex)
        {
            List<TrackEntry> list = track(trackIndex);
            if (list.Count > 1) list.RemoveRange(1, list.Count - 1);
        }

        public void ClearTrack(int trackIndex) { track(trackIndex).Clear(); }

        /// <summary>A finished entry that is not looped gives way to the next one queued.</summary>
        public void Update(float delta)
        {
            foreach (List<TrackEntry> list in mTracks.Values)
            {
                if (list.Count == 0) continue;
                list[0].TrackTime += delta * list[0].TimeScale;
                if (list.Count > 1 && !list[0].Loop && list[0].IsComplete) list.RemoveAt(0);
            }
        }
    }

    public class Skin
    {
        public string Name;
    }

    public class Skeleton
    {
        public Skin Skin;
        /// <summary>
        /// Any name makes a skin in this stub, while Spine throws when the skeleton data has no
        /// skin of that name.
        /// </summary>
        public void SetSkin(string skinName) { Skin = new Skin { Name = skinName }; }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Skeleton skeleton { get; private set; }
        public Spine.AnimationState AnimationState { get; private set; }
        public Skeleton Skeleton { get { return skeleton; } }
        public bool valid { get { return skeleton != null; } }

        public void Initialize(bool overwrite)
        {
            if (skeleton != null && !overwrite) return;
            skeleton = new Skeleton();
            AnimationState = new Spine.AnimationState();
        }

        private void Update()
        {
            if (AnimationState != null) AnimationState.Update(Time.deltaTime);
        }
    }

    public class SkeletonGraphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Skeleton Skeleton { get; private set; }
        public Spine.AnimationState AnimationState { get; private set; }

        public void Initialize(bool overwrite)
        {
            if (Skeleton != null && !overwrite) return;
            Skeleton = new Skeleton();
            AnimationState = new Spine.AnimationState();
        }

        private void Update()
        {
            if (AnimationState != null) AnimationState.Update(Time.deltaTime);
        }
    }
}
