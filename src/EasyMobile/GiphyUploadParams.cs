using UnityEngine;

namespace EasyMobile
{
    /// <summary>
    /// Parameters for a Giphy upload, with image source, tags, post link and visibility.
    /// </summary>
    public struct GiphyUploadParams
    {
        /// <summary>
        /// Path to an image file on the device.
        /// </summary>
        public string localImagePath;
        //The publicly accessible URL of the source image (GIF or animated GIF)
        public string sourceImageUrl;
        //Use tags to help users discover your GIFs.
        public string tags;
        //The URL of the original post.
        public string sourcePostUrl;
        //Determines if uploaded GIF is initially set to hidden or 
        //publicly available on associated username's public channel.
        public bool isHidden;
    }
}
