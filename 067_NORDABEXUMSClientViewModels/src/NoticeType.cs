/// <summary>
/// Lists the notice kinds; None, with value 0, is the default.
/// </summary>
public enum NoticeType
{
    None = 0,
    Mail = 1,
    Email = 2,
}
