// Stand-in for Odin Inspector (Sirenix.OdinInspector): only imported, nothing used.
namespace Sirenix.OdinInspector { internal static class Placeholder { } }
