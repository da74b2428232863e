// The first scene: what the code keeps across scenes (DontDestroyOnLoad), and DemoModeBehaviour, which
// opens its FirstScene one frame later.
using System;
using System.Linq;
using UnityEngine;

public static class InitSceneBuilder
{
	[Scene("InitScene")]
	static void Build() { Build(Shell.ThenScene ?? "iMother"); }

	/// <summary>The kept objects, then firstScene (the compilation's boot opens "SuperStar"); a game's own app may keep
	/// its LoadingScreen subclass (loadingScreen).</summary>
	public static void Build(string firstScene, Type loadingScreen = null)
	{
		Builder.Add<InitSceneBehaviour>("InitScene");
		Builder.Add<DemoModeBehaviour>("DemoMode").FirstScene = firstScene;
		GameObject store = Builder.Obj("InAppPurchasing");
		InAppPurchasingBehaviour iap = store.AddComponent<InAppPurchasingBehaviour>();
		iap.Products = Enum.GetValues(typeof(InAppPurchasingBehaviour.GamePurchaseType)).Cast<InAppPurchasingBehaviour.GamePurchaseType>()
			.Where(g => g != InAppPurchasingBehaviour.GamePurchaseType.None)
			.Select(g => Builder.Set(Builder.Add<IAPProduct>(g + "Product", store.transform), new
			{
				GameConstant = g,
				iOSProductID = "unlock." + g.ToString().ToLowerInvariant(),
				AndroidProductID = "unlock." + g.ToString().ToLowerInvariant(),
				Name = g.ToString(),
				Description = "Unlock " + g
			})).ToArray();
		store.AddComponent<GameProductTest>();   // the developers' product test hook, on the store's products
		// The platform settings, each a Config by id (the one platform this program runs as), indexed by PlatformManager.
		GameObject configs = Builder.Obj("PlatformConfigs");
		configs.AddComponent<Config>().id = Application.platform.ToString();
		Builder.Add<PlatformManager>("PlatformManager").platformConfigs = configs;
		Builder.Obj("LoadingScreen").AddComponent(loadingScreen ?? typeof(LoadingScreen));
		Builder.Add<LastGameLoaded>("LastGameLoaded");
		Builder.Add<LevelLogger>("LevelLogger");
		GameObject keep = Builder.Obj("DoNotDestroy");
		keep.AddComponent<DoNotDestroy>();
		keep.AddComponent<GameMenuReturnToGameBehaviour>();
		keep.AddComponent<AnalyticsBehaviour>(); keep.AddComponent<AndroidAppRaterBehaviour>();
	}
}
