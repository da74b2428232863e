/// <summary>
/// A one-argument callback that returns nothing. It is a distinct type from PublicCallback even
/// though the signature is the same.
/// </summary>
public delegate void Callback<T>(T arg1);
