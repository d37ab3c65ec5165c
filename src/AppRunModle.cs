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
}
