// Stand-in for the Unity engine, not the engine: namespaces that the scripts name in `using` lines only.
namespace Unity.VisualScripting { internal static class Placeholder { } }
namespace UnityEngine.UIElements { internal static class Placeholder { } }
