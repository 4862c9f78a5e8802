/*
 * Severity, gender, progression and resource-flow enums for the GameAnalytics SDK, each with
 * explicit values and Undefined as 0.
 */
namespace GameAnalyticsSDK
{
    public enum GAErrorSeverity
    {
	    Undefined = 0,
	    Debug = 1,
	    Info = 2,
	    Warning = 3,
	    Error = 4,
	    Critical = 5
    }

    public enum GAGender
    {
	    Undefined = 0,
	    male = 1,
	    female = 2
    }

    public enum GAProgressionStatus
    {
	    Undefined = 0,
	    Start = 1,
	    Complete = 2,
	    Fail = 3
    }

    public enum GAResourceFlowType
    {
	    Undefined = 0,
	    Source = 1,
	    Sink = 2
    }
}
