/// <summary>
/// Event delegates of GameManager and the panels.
/// </summary>
public delegate void Callback();

public delegate void Callback<T>(T arg);

public delegate void Callback<T, U>(T arg1, U arg2);
