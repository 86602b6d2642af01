namespace GoogleMobileAds.Api
{
  public enum AdPosition
  {
    /// A banner positioned on the top of the screen.
    Top,
    /// A banner positioned on the bottom of the screen.
    Bottom
  }
}
