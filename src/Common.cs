/// <summary>
/// 公共命名空间。Lessons 42, 88, 93 and 99 import it; the enums they use from it (EffectType,
/// HelperType) are the global ones.
/// </summary>
namespace Common
{
}
