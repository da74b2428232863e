// Stand-in for outside libraries that the game names in using lines only (PlayerDataStorage,
// PelvaRix, ZenvaRex, PublicClasses, EvaluationLibrary.HighHand) and whose members it never calls:
// each namespace holds just a marker type so that the using lines resolve.
namespace PlayerDataStorage { public static class PlayerDataStorageLibrary { } }
namespace PelvaRix { public static class PelvaRixLibrary { } }
namespace ZenvaRex { public static class ZenvaRexLibrary { } }
namespace PublicClasses { public static class PublicClassesLibrary { } }
namespace EvaluationLibrary.HighHand { public static class HighHandLibrary { } }
