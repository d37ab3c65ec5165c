/***
 *
 * 运行模式
 * 
 */
/// <summary>
/// 应用程序运行模式
/// </summary>
public enum AppRunModle
{
    /// <summary>
    /// 开发者模式
    /// </summary>
    DeveloperMode,

    /// <summary>
    /// 资源打包模式
    /// </summary>
    PackageMateril,

    /// <summary>
    /// 发布模式
    /// </summary>
    Release,

    /// <summary>
    /// VR模式：GameStart不加载课件；课件场景中按Esc回到场景1，离开课件场景时清理GameManager
    /// </summary>
    vrmodle,
}
