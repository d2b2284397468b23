// Stands in for the OneSignal SDK, which NuGet does not serve: the class that OneSignalPlatform
// names for its log levels. Nothing in src/ calls a member of it.
public class OneSignal
{
    public enum LOG_LEVEL
    {
    }
}
