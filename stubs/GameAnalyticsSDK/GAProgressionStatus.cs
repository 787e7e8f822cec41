// Stand-in for the GameAnalytics SDK's progression status enum.
namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Start,
        Complete
    }
}
