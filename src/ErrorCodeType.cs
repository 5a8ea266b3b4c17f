/// <summary>
/// Result codes compared with Helper.ErrorCode: OK is its None (0).
/// </summary>
public static class ErrorCodeType
{
    public const int OK = 0;
}
