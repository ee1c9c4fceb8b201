/*
 * Holds an immutable signed pair of whole seconds and frames; unary plus returns it unchanged.
 */
namespace ObneVel
{
    public readonly struct SecondsAndFrames
    {
        public int Seconds { get; }
        public int Frames { get; }

        public SecondsAndFrames(int seconds, int frames)
        {
            this.Seconds = seconds;
            this.Frames = frames;
        }

        public static SecondsAndFrames operator +(SecondsAndFrames value)
        {
            return value;
        }

        /// <summary>
        /// Each part is negated separately, so (2, 5) becomes (-2, -5).
        /// </summary>
        public static SecondsAndFrames operator -(SecondsAndFrames value)
        {
            return new SecondsAndFrames(-value.Seconds, -value.Frames);
        }
    }
}
