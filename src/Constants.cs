/// <summary>
/// Analytics names.
/// </summary>
public static class Constants
{
    public const string GA_CATEGORY_IAP = "IAP";
    public const string GA_ACTION_TYPE_IAP_SUCCESS = "Purchase Success";
}
