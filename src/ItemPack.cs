/*
 * BepInEx plugin entry point that, once R2API and its listed submodules load, sets up the
 * equipment assets and their activation hooks.
 */
using BepInEx;
using BepInEx.Logging;
using R2API;
using R2API.Utils;

namespace ItemPack
{
    [BepInDependency("com.bepis.r2api")] 
    [R2APISubmoduleDependency(nameof(ItemDropAPI), nameof(ItemAPI), nameof(AssetPlus), nameof(ResourcesAPI))]
    [BepInPlugin(ModGuid, ModName, ModVer)] 

    public class ItemPack : BaseUnityPlugin
    {
        private const string ModVer = "1.3.0";
        private const string ModName = "ItemPack";
        public const string ModGuid = "com.ItemPack";

        internal static ManualLogSource Logger;

        public void Awake()
        {
            Logger = base.Logger;
            // Assets.Init runs first, so the equipment is registered and its index fields are set.
            Assets.Init();
            Hooks.Init();
        }
    }
}
