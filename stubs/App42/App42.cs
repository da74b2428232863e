// Stand-in for the ShepHertz App42 cloud SDK's namespaces. The game names them in using lines only
// and calls none of their members, so each holds just a marker type.
namespace com.shephertz.app42.paas.sdk.csharp { public static class App42Library { } }
namespace com.shephertz.app42.paas.sdk.csharp.game { public static class App42GameLibrary { } }
namespace com.shephertz.app42.paas.sdk.csharp.storage { public static class App42StorageLibrary { } }
