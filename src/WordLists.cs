/// <summary>
/// The words of each mode but MainMode.
/// </summary>
public partial class WordGenerator
{
    /// <summary>
    /// Each mode list holds five lowercase words; the tests draw twenty per mode and expect every
    /// one to be in its mode's list.
    /// </summary>
    internal static readonly string[] _energyDrinkWordList = { "caffeine", "taurine", "sugar", "can", "buzz" };
    internal static readonly string[] _smokingWordList = { "cigarette", "lighter", "ash", "smoke", "filter" };
    internal static readonly string[] _lightHeadWordList = { "dizzy", "float", "spin", "faint", "blur" };
    internal static readonly string[] _computerWordList = { "keyboard", "mouse", "screen", "code", "byte" };
}
