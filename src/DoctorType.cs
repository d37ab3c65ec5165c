/// <summary>
/// 医生类型枚举
/// </summary>
public enum DoctorType
{
    /// <summary>
    /// 中医
    /// </summary>
    TraditionalChineseMedicine,

    /// <summary>
    /// 西医
    /// </summary>
    WesternMedicine,
}
