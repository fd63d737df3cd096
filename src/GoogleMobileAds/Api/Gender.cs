namespace GoogleMobileAds.Api
{
    /// <summary> Constants for specifying at ad request the user's gender. </summary>
    public enum Gender
    {
        /// <summary> A constant for gender being unknown. </summary>
        Unknown = 0,

        /// <summary> A constant for the male gender. </summary>
        Male,

        /// <summary> A constant for the female gender. </summary>
        Female
    }
}
