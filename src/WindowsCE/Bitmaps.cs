#region

using System;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
    /// <summary>
    /// Images that are not in amBitmap's resource table. The art does not ship, so each is a
    /// blank placeholder made at run time.
    /// </summary>
    public static class Bitmaps
    {
        #region Fields

        /// <summary>
        /// Width of the mark point icon mosaic: 6 columns of 16 pixel cells with a 1 pixel gap and
        /// margin (1 + 6 * 17).
        /// </summary>
        private const int MARK_POINT_ICONS_MOSAIC_WIDTH = 1 + 6 * 17;

        /// <summary>
        /// Height of the mosaic: down to the bottom of the home point icon, which MarkPointNT cuts
        /// at Y = 4 + 6 * 37 with a height of 36.
        /// </summary>
        private const int MARK_POINT_ICONS_MOSAIC_HEIGHT = 4 + 6 * 37 + 36;

        /// <summary>
        /// All mark point icons in one image, cut into single icons by MarkPointNT with
        /// amBitmap.ExtractImage.
        /// </summary>
        public static readonly BitmapNT MARK_POINT_ICONS_MOSAIC =
            ImageWrapperNT.CreatePlaceholder(MARK_POINT_ICONS_MOSAIC_WIDTH, MARK_POINT_ICONS_MOSAIC_HEIGHT);

        #endregion
    }
}
