/// <summary>
/// Banner kinds, numbered 0 to 5 in order, with iPhone_320x50 as 0 and so the default value.
/// </summary>
public enum AdMobBannerType {
    iPhone_320x50,
    iPad_728x90,
    iPad_468x60,
    iPad_320x250,
    SmartBannerPortrait,
    SmartBannerLandscape
}
