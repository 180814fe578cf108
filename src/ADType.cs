/// <summary>
/// Names thirteen ad placements, mostly game screens plus quit, more-games, video and leisure
/// slots, with explicit values zero through twelve.
/// </summary>
public enum ADType
{
    AD_Screen_MainUI = 0,
    AD_Screen_Lose = 1,
    AD_Screen_Pause = 2,
    AD_Screen_Setting = 3,
    AD_Screen_Play = 4,
    AD_Screen_Statistics = 5,
    AD_Screen_Achievement = 6,
    AD_Screen_Store = 7,
    AD_Screen_Win = 8,
    AD_QuitGame = 9,
    AD_MoreGame = 10,
    AD_Video = 11,
    AD_SuperLeisure = 12
}
