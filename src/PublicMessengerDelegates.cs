/// <summary>
/// Has the same shape as Callback, but an instance of one cannot be assigned to the other.
/// </summary>
public delegate void PublicCallback<T>(T arg1);
