namespace NORDABEX.UMS.Client.Presentation.Common
{
    /// <summary>
    /// None is the default value for any unset UMSSkinType field.
    /// </summary>
    public enum UMSSkinType
    {
        None, // None 스킨
        Form,  // 화면 스킨
        Tab   // 탭 스킨
    }
}
