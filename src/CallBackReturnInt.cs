/// <summary>
/// 带一个参数并返回整数的回调
/// </summary>
public delegate int CallBackReturnInt<T>(T arg1);
