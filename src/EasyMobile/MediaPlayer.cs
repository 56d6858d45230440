using UnityEngine;

namespace EasyMobile
{
    /// <summary>
    /// How a clip player resizes itself to fit a clip's image.
    /// </summary>
    public enum ClipPlayerScaleMode
    {
        None,         //the player's scale won't be changed, possibly resulting in the image being either stretched or clipped
        AutoHeight,   //scales the player so that the clip's image will have the same height as the player (1 unit)
        AutoWidth     //scales the player so that the clip's image will have the same width as the player (1 unit)
    }

    /// <summary>
    /// Contract for players of AnimatedClip. Play loops by default and starts after a delay of 0
    /// seconds.
    /// </summary>
    public interface IClipPlayer
    {
        /// <summary>
        /// Applies to clips played after it is set.
        /// </summary>
        ClipPlayerScaleMode ScaleMode { get; set; }

        //Play/resume a clip
        void Play(AnimatedClip clip, float startDelay = 0f, bool loop = true);

        //Pause the current clip
        void Pause();

        //Resume a paused clip
        void Resume();

        //Stops the current clip
        void Stop();
    } 
}
