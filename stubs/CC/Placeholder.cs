// Stand-in for the CC package: only imported, nothing used.
namespace CC { internal static class Placeholder { } }
