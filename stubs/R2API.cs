// Replacement for R2API, the game's modding library, which no registry here serves: the members the plug-in and its
// host call, doing their work for real.
using System.Collections.Generic;
using RoR2;
using UnityEngine;

namespace R2API
{
    public class CustomEquipment
    {
        public readonly EquipmentDef EquipmentDef;
        public readonly ItemDisplayRule[] ItemDisplayRules;

        public CustomEquipment(EquipmentDef equipmentDef, ItemDisplayRule[] itemDisplayRules)
        {
            EquipmentDef = equipmentDef;
            ItemDisplayRules = itemDisplayRules;
        }
    }

    public static class ItemAPI
    {
        // Each equipment added, under the index it was given.
        public static readonly Dictionary<EquipmentIndex, CustomEquipment> Equipment = new Dictionary<EquipmentIndex, CustomEquipment>();

        // Gives the equipment a new index of its own, past the game's own equipment.
        public static EquipmentIndex Add(CustomEquipment equipment)
        {
            var index = EquipmentIndex.Count + Equipment.Count;
            Equipment.Add(index, equipment);
            return index;
        }
    }

    public static class ItemDropAPI { }

    public class AssetBundleResourcesProvider
    {
        public readonly string ModPrefix;
        public readonly AssetBundle Bundle;

        public AssetBundleResourcesProvider(string modPrefix, AssetBundle bundle)
        {
            ModPrefix = modPrefix;
            Bundle = bundle;
        }
    }

    public static class ResourcesAPI
    {
        private static readonly Dictionary<string, AssetBundleResourcesProvider> Providers = new Dictionary<string, AssetBundleResourcesProvider>();

        public static void AddProvider(AssetBundleResourcesProvider provider) => Providers[provider.ModPrefix] = provider;

        // Loads a path "prefix:asset" from the bundle of the provider kept under that prefix, as the engine's
        // Resources.Load does once R2API hooks it; null when no provider or asset answers.
        public static Object Load(string path)
        {
            var parts = path.Split(new[] { ':' }, 2);
            return parts.Length == 2 && Providers.TryGetValue(parts[0], out var provider) ? provider.Bundle.LoadAsset<Object>(parts[1]) : null;
        }
    }
}

namespace R2API.AssetPlus
{
    public static class Languages
    {
        // Each token's text, for lookup.
        public static readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();

        public static void AddToken(string token, string text) => Tokens[token] = text;
    }
}

namespace R2API.Utils
{
    public class R2APISubmoduleDependency : System.Attribute
    {
        public R2APISubmoduleDependency(params string[] submodules) { }
    }

    // For nameof(AssetPlus) in the plug-in's attributes: a class R2API.AssetPlus would clash with that namespace.
    public static class AssetPlus { }
}
