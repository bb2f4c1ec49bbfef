/// <summary>
/// Two delegate types for callbacks taking a single int or bool.
/// </summary>
public static class DelegateHelper
{
    public delegate void DelegateInt(int value);

    public delegate void DelegateBool(bool value);
}
