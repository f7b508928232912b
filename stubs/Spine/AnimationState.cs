// Stands in for Spine's runtime AnimationState and TrackEntry (namespace Spine): tracks of named
// animations with no bones or drawing. A non-looping animation raises Complete a fixed short time
// after it is set, as its owner's frames pass.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        /// <summary>
        /// How long every non-looping animation plays before it raises Complete, in seconds.
        /// </summary>
        public const float AnimationDuration = 0.5f;

        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public event TrackEntryDelegate Complete;

        private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry(animationName, loop);
            tracks[trackIndex] = entry;
            return entry;
        }

        public void ClearTracks()
        {
            tracks.Clear();
        }

        /// <summary>
        /// Moves every track on by delta seconds and raises Complete for each non-looping
        /// animation that reaches its end.
        /// </summary>
        internal void Update(float delta)
        {
            foreach (KeyValuePair<int, TrackEntry> track in new List<KeyValuePair<int, TrackEntry>>(tracks))
            {
                TrackEntry entry = track.Value;
                TrackEntry current;
                if (!tracks.TryGetValue(track.Key, out current) || current != entry)
                {
                    continue;
                }
                entry.TrackTime += delta;
                if (!entry.Loop && !entry.Completed && entry.TrackTime >= AnimationDuration)
                {
                    entry.Completed = true;
                    if (Complete != null)
                    {
                        Complete(entry);
                    }
                }
            }
        }
    }

    public class TrackEntry
    {
        internal readonly string AnimationName;
        internal readonly bool Loop;
        internal double TrackTime;
        internal bool Completed;

        internal TrackEntry(string animationName, bool loop)
        {
            AnimationName = animationName;
            Loop = loop;
        }

        public override string ToString()
        {
            return AnimationName;
        }
    }
}
