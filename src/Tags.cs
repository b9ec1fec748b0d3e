/// <summary>
/// Tag strings for the four coloured quarter circles: yellow, red, blue, purple.
/// </summary>
public static class Tags
{
    public const string QUARTER_CIRCLE_YELLOW = "quarterCircleYellow";
    public const string QUARTER_CIRCLE_RED = "quarterCircleRed";
    public const string QUARTER_CIRCLE_BLUE = "quarterCircleBlue";
    public const string QUARTER_CIRCLE_PURPLE = "quarterCirclePurple";
}
