// Stands in for the Google VR SDK, which NuGet does not serve: the types that src/ names. Nothing
// in src/ calls a member of them.
public class GvrBaseArmModel
{
}

namespace Gvr.Internal
{
    public class ControllerState
    {
    }

    public struct HeadsetState
    {
    }
}
