namespace GoogleMobileAds.Api
{
    /// <summary> Represents the position that a banner ad should be at. </summary>
    public enum AdPosition
    {
        /// <summary> Banner will be placed on top. </summary>
        Top,

        /// <summary> Banner will be placed on bottom. </summary>
        Bottom,

        /// <summary> Banner will be placed top-left. </summary>
        TopLeft,

        /// <summary> Banner will be placed top-right. </summary>
        TopRight,

        /// <summary> Banner will be placed bottom-left. </summary>
        BottomLeft,

        /// <summary> Banner will be placed bottom-right. </summary>
        BottomRight,

        /// <summary> Banner will be placed in the center.</summary>
        Center,
    }
}
