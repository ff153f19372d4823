// Stand-in for the AFPSystem package: only imported, nothing used.
namespace AFPSystem { internal static class Placeholder { } }
