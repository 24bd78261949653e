/*
 * Enumerations for configuration choices: screen mode, play mode, how Flash content is shown,
 * toolbar mode and background icon style. Each member keeps its default numeric value, so Normal,
 * FitPage and None are zero.
 */
namespace FlashShow.ConfigParse
{
    /// <summary>
    /// 屏显模式，全屏还是正常
    /// </summary>
    public enum config_screenModeParam
    {
        Normal,
        FullScreen,
    }
    /// <summary>
    /// 播放模式，正常还是轮播
    /// </summary>
    public enum config_playModeParam
    {
        Normal,
        Slide,
    }
    /// <summary>
    /// Flash的显示模式，平铺，缩放，实际大小
    /// </summary>
    public enum config_showModeParam
    {
        FitPage,
        Zoom,
        ActualSize,
    }
    /// <summary>
    /// 工具窗口的显示模式
    /// </summary>
    public enum config_toolbarModeParam
    {
        Normal,
        Simple,
    }
    public enum config_bgIconStyleParam
    {
        None,
        Style1,
        Style2,
        Style3,
        Style4,
    }
}
