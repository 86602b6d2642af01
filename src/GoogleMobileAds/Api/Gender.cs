using System;

namespace GoogleMobileAds.Api
{
  /// Enum for specifying ad targeting gender info.
  public enum Gender
  {
    Unknown,
    /// Ad targeting for the MALE gender.
    Male,
    /// Ad targeting for the FEMALE gender.
    Female
  }
}
