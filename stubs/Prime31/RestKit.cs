// Stand-in for the namespaces of Prime31's support libraries (P31, P31.Net, P31RestKit and its JSON
// readers) that the game's using lines name; the game calls none of their members, so each holds only an
// empty marker type, without which a referenced namespace doesn't exist.
namespace P31.Net { public static class Marker { } }
namespace P31RestKit.MiniJSON { public static class Marker { } }
namespace P31RestKit.TinyJSON { public static class Marker { } }
