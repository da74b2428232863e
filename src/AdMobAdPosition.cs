/// <summary>
/// Named ad placements, numbered 0 to 8 in declaration order, with TopLeft as 0 and so the default
/// value.
/// </summary>
public enum AdMobAdPosition {
    
    TopLeft,
    TopCenter,
    TopRight,
    
    Centered,
    
    BottomLeft,
    BottomCenter,
    BottomRight,

    TopCenterSpecial,
    TopCenterSpecialiPad
}
