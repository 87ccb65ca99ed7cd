namespace NORDABEX.UMS.SDK.Common.Wcf.Serialization
{
}
