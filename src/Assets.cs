/*
 * Loads an embedded asset bundle, registers it with R2API's ResourcesAPI, and defines six custom
 * equipment pieces that use its chest model and per-item icons. Init is the single entry point. It
 * reads the bundle and fills the six prefab fields. It then calls one builder per equipment. Each
 * builder makes an EquipmentDef and a single chest display rule, and stores the index ItemAPI
 * returns in the matching static field. Those index fields are the shared state that Hooks
 * compares against when equipment is activated. Language tokens are added last, keyed by the same
 * strings the definitions reference.
 */
using BepInEx.Logging;
using R2API;
using R2API.AssetPlus;
using RoR2;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace ItemPack
{
    internal static class Assets
    {
        /// <summary>
        /// Each prefab/index pair belongs to one equipment. The prefab becomes the display rule's
        /// follower object. The index is filled by ItemAPI.Add during Init, so it holds its default
        /// value until then.
        /// </summary>
        internal static GameObject ZeroPrefab;
        internal static EquipmentIndex ZeroEquipmentIndex;

        internal static GameObject CoverPrefab;
        internal static EquipmentIndex CoverEquipmentIndex;

        internal static GameObject GalacticPrefab;
        internal static EquipmentIndex GalacticEquipmentIndex;

        internal static GameObject TimePrefab;
        internal static EquipmentIndex TimeEquipmentIndex;

        internal static GameObject MomentPrefab;
        internal static EquipmentIndex MomentEquipmentIndex;

        internal static GameObject DicePrefab;
        internal static EquipmentIndex DiceEquipmentIndex;

        private const string ModPrefix = "@ItemPack:";

        /// <summary>
        /// One model path shared by all six definitions; only the icon paths differ per equipment.
        /// </summary>
        private const string PrefabPath = ModPrefix + "Assets/Import/chest/chest.prefab";
        private const string ZeroPath = ModPrefix + "Assets/Import/zero/zero.png";
        private const string CoverPath = ModPrefix + "Assets/Import/cover/cover.png";
        private const string GalacticPath = ModPrefix + "Assets/Import/galactic/galactic.png";
        private const string TimePath = ModPrefix + "Assets/Import/time/time.png";
        private const string MomentPath = ModPrefix + "Assets/Import/hour/hour.png";
        private const string DicePath = ModPrefix + "Assets/Import/random/dice.png";

        internal static void Init()
        {
            


            // GetManifestResourceStream returns null when no embedded resource has this exact
            // name, so it must match the resource name "ItemPack.ravaga", namespace part included.
            using (var assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ItemPack.ravaga"))
            {
                var bundle = AssetBundle.LoadFromStream(assetStream);
                // Registering the provider is what lets the "@ItemPack:"-prefixed paths in the
                // EquipmentDefs resolve from this bundle, and it happens before any definition is
                // built.
                var provider = new AssetBundleResourcesProvider("@ItemPack", bundle);
                ResourcesAPI.AddProvider(provider);

                // All six fields load the same chest prefab, so every equipment shows the same
                // model when worn. The path has no prefix because LoadAsset reads the bundle
                // directly. Giving one equipment its own model means changing its line here and
                // its pickupModelPath.
                ZeroPrefab = bundle.LoadAsset<GameObject>("Assets/Import/chest/chest.prefab");
                CoverPrefab = bundle.LoadAsset<GameObject>("Assets/Import/chest/chest.prefab");
                GalacticPrefab = bundle.LoadAsset<GameObject>("Assets/Import/chest/chest.prefab");
                TimePrefab = bundle.LoadAsset<GameObject>("Assets/Import/chest/chest.prefab");
                MomentPrefab = bundle.LoadAsset<GameObject>("Assets/Import/chest/chest.prefab");
                DicePrefab = bundle.LoadAsset<GameObject>("Assets/Import/chest/chest.prefab");

            }
            // Each builder reads its prefab field, so these run after the bundle block; each also
            // assigns the index field that Hooks reads on activation.
            ZeroAsEquipment();
            CoverAsEquipment();
            GalacticAsEquipment();
            TimeAsEquipment();
            MomentAsEquipment();
            DiceAsEquipment();
            AddLanguageTokens();
        }

        /// <summary>
        /// Every builder follows the same three steps: describe the equipment, attach one display
        /// rule to the character's "Chest" child, and register both through ItemAPI. Only the name,
        /// cooldown, icon path, token prefix and target fields differ between them.
        /// </summary>
        private static void ZeroAsEquipment()
        {
            // Cooldown is in seconds (90 here). The four tokens must match keys added in
            // AddLanguageTokens. canDrop lets the equipment appear as a drop.
            var obj = new EquipmentDef()
            {
                name = "zero",
                cooldown = 90f,
                pickupModelPath = PrefabPath,
                pickupIconPath = ZeroPath,
                nameToken = "zero_NAME",
                pickupToken = "zero_PICKUP",
                descriptionToken = "zero_DESC",
                loreToken = "zero_LORE",
                canDrop = true,
                enigmaCompatible = true
            };

            // One rule parents the follower prefab to the model child named "Chest". It is scaled
            // to 0.15 on each axis, turned 180 degrees about Y and offset by -0.35 on x and -0.1
            // on y in that child's local space. Every builder uses these same numbers.
            var rule = new ItemDisplayRule[1];
            rule[0].followerPrefab = ZeroPrefab;
            rule[0].childName = "Chest";
            rule[0].localScale = new Vector3(0.15F, 0.15F, 0.15F);
            rule[0].localAngles = new Vector3(0F, 180F, 0F);
            rule[0].localPos = new Vector3(-0.35F, -0.1F, 0F);

            // ItemAPI.Add returns the EquipmentIndex assigned to this definition. Hooks compares
            // the activated index against the stored value to choose this equipment's effect.
            var data = new CustomEquipment(obj, rule);
            ZeroEquipmentIndex = ItemAPI.Add(data);
        }

        private static void CoverAsEquipment()
        {
            // Cooldown of 60 seconds; the effect Hooks applies for it lasts 4.2 seconds.
            var obj = new EquipmentDef()
            {
                name = "cover",
                cooldown = 60f,
                pickupModelPath = PrefabPath,
                pickupIconPath = CoverPath,
                nameToken = "cover_NAME",
                pickupToken = "cover_PICKUP",
                descriptionToken = "cover_DESC",
                loreToken = "cover_LORE",
                canDrop = true,
                enigmaCompatible = true
            };

            var rule = new ItemDisplayRule[1];
            rule[0].followerPrefab = CoverPrefab;
            rule[0].childName = "Chest";
            rule[0].localScale = new Vector3(0.15F, 0.15F, 0.15F);
            rule[0].localAngles = new Vector3(0F, 180F, 0F);
            rule[0].localPos = new Vector3(-0.35F, -0.1F, 0F);

            var data = new CustomEquipment(obj, rule);
            CoverEquipmentIndex = ItemAPI.Add(data);
        }

        private static void GalacticAsEquipment()
        {
            // This is the only builder that sets isLunar, here explicitly to false. The cooldown
            // is 80 seconds against a 10-second effect.
            var obj = new EquipmentDef()
            {
                name = "galactic",
                cooldown = 80f,
                pickupModelPath = PrefabPath,
                pickupIconPath = GalacticPath,
                nameToken = "galactic_NAME",
                pickupToken = "galactic_PICKUP",
                descriptionToken = "galactic_DESC",
                loreToken = "galactic_LORE",
                isLunar = false,
                canDrop = true,
                enigmaCompatible = true
            };

            var rule = new ItemDisplayRule[1];
            rule[0].followerPrefab = GalacticPrefab;
            rule[0].childName = "Chest";
            rule[0].localScale = new Vector3(0.15F, 0.15F, 0.15F);
            rule[0].localAngles = new Vector3(0F, 180F, 0F);
            rule[0].localPos = new Vector3(-0.35F, -0.1F, 0F);

            var data = new CustomEquipment(obj, rule);
            GalacticEquipmentIndex = ItemAPI.Add(data);
        }

        private static void TimeAsEquipment()
        {
            // Cooldown of 90 seconds, the same as zero; the effect lasts 12 seconds.
            var obj = new EquipmentDef()
            {
                name = "time",
                cooldown = 90f,
                pickupModelPath = PrefabPath,
                pickupIconPath = TimePath,
                nameToken = "time_NAME",
                pickupToken = "time_PICKUP",
                descriptionToken = "time_DESC",
                loreToken = "time_LORE",
                canDrop = true,
                enigmaCompatible = true
            };

            var rule = new ItemDisplayRule[1];
            rule[0].followerPrefab = TimePrefab;
            rule[0].childName = "Chest";
            rule[0].localScale = new Vector3(0.15F, 0.15F, 0.15F);
            rule[0].localAngles = new Vector3(0F, 180F, 0F);
            rule[0].localPos = new Vector3(-0.35F, -0.1F, 0F);

            var data = new CustomEquipment(obj, rule);
            TimeEquipmentIndex = ItemAPI.Add(data);
        }

        private static void MomentAsEquipment()
        {
            // Shortest cooldown of the six at 15 seconds, paired with an effect of about 1.25
            // seconds.
            var obj = new EquipmentDef()
            {
                name = "moment",
                cooldown = 15f,
                pickupModelPath = PrefabPath,
                pickupIconPath = MomentPath,
                nameToken = "moment_NAME",
                pickupToken = "moment_PICKUP",
                descriptionToken = "moment_DESC",
                loreToken = "moment_LORE",
                canDrop = true,
                enigmaCompatible = true
            };

            var rule = new ItemDisplayRule[1];
            rule[0].followerPrefab = MomentPrefab;
            rule[0].childName = "Chest";
            rule[0].localScale = new Vector3(0.15F, 0.15F, 0.15F);
            rule[0].localAngles = new Vector3(0F, 180F, 0F);
            rule[0].localPos = new Vector3(-0.35F, -0.1F, 0F);

            var data = new CustomEquipment(obj, rule);
            MomentEquipmentIndex = ItemAPI.Add(data);
        }

        private static void DiceAsEquipment()
        {
            // Cooldown of 25 seconds; Hooks gives one random 5-second buff on each use.
            var obj = new EquipmentDef()
            {
                name = "dice",
                cooldown = 25f,
                pickupModelPath = PrefabPath,
                pickupIconPath = DicePath,
                nameToken = "dice_NAME",
                pickupToken = "dice_PICKUP",
                descriptionToken = "dice_DESC",
                loreToken = "dice_LORE",
                canDrop = true,
                enigmaCompatible = true
            };

            var rule = new ItemDisplayRule[1];
            rule[0].followerPrefab = DicePrefab;
            rule[0].childName = "Chest";
            rule[0].localScale = new Vector3(0.15F, 0.15F, 0.15F);
            rule[0].localAngles = new Vector3(0F, 180F, 0F);
            rule[0].localPos = new Vector3(-0.35F, -0.1F, 0F);

            var data = new CustomEquipment(obj, rule);
            DiceEquipmentIndex = ItemAPI.Add(data);
        }

        /// <summary>
        /// Registers display text for the 24 tokens the six definitions reference, four per
        /// equipment: name, pickup, description and lore. The &lt;style=...&gt; tags are rich-text
        /// markup for the game's UI.
        /// </summary>
        private static void AddLanguageTokens()
        {
            
            Languages.AddToken("zero_NAME", $"Elemental Crystal");

            Languages.AddToken("zero_PICKUP", $"Give you elite powers!");

            // The 8 seconds stated here is the duration of the four affix buffs zero applies in
            // Hooks, so change both together.
            Languages.AddToken("zero_DESC", $"<style=cDeath>Enchant</style> your body with elite powers for <style=cIsUtility>8 second</style>");

            Languages.AddToken("zero_LORE", "This crystal contains the power of the elements. Can you handle it?");

            Languages.AddToken("cover_NAME", $"Night Cover");

            Languages.AddToken("cover_PICKUP", $"Hide in the night");

            // The 4.2 seconds mirrors the Cloak and CloakSpeed durations for cover in Hooks.
            Languages.AddToken("cover_DESC", $"Grants <style=cDeath>full invisibility</style> for <style=cIsUtility> 4.2 seconds </style>");

            Languages.AddToken("cover_LORE", "This mantle is much more than just a piece of dark fabric.");

            Languages.AddToken("galactic_NAME", $"Galactic Core");

            Languages.AddToken("galactic_PICKUP", $"Removes cooldown from all abilities,<style=cDeath> but you cannot handle this power...<style=cDeath>");

            // The 10 seconds mirrors the three buffs galactic applies in Hooks.
            Languages.AddToken("galactic_DESC", $"Removes all cooldown for <style=cIsUtility> 10 seconds </style>, <style=cDeath>but reduces damage and greatly reduces movement speed.<style=cDeath>");

            Languages.AddToken("galactic_LORE", "I feel my brain tremble! Enlightenment fills my head ... But I can't stand it ... I ... can't ...");

            Languages.AddToken("time_NAME", $"Storm sphere");

            Languages.AddToken("time_PICKUP", $"Gives you a temporary energy shield and strom power.");

            // The 12 seconds mirrors the AffixBlue duration for time in Hooks.
            Languages.AddToken("time_DESC", $"This sphere provides you with an energy shield that equals <style=cIsUtility>50% of your maximum health<style=cIsUtility> and <style=cDeath>storm power<style=cDeath>. This effect lasts <style=cIsUtility>12 seconds.<style=cIsUtility>");

            Languages.AddToken("time_LORE", "Who ever thought of stuffing a storm into a sphere!?");

            Languages.AddToken("moment_NAME", $"Last moment");

            Languages.AddToken("moment_PICKUP", $"Your time has not come yet...");

            // The 1.25 seconds mirrors most moment buffs in Hooks, though Immune there runs for
            // 1.5 seconds.
            Languages.AddToken("moment_DESC", $"Protects you from all damage and increase speed for <style=cIsUtility>1.25 seconds<style=cIsUtility>,<style=cDeath>but inflict NullStack debuff. If you have 3x stack of debuff, you stunned.<style=cDeath> ");

            Languages.AddToken("moment_LORE", $"This magic hourglass has lost all power, but they can still save your life... <style=cDeath>BUT EVEN DON'T PLAY WITH TIME!<style=cDeath>");

            Languages.AddToken("dice_NAME", $"Fork of fortune(UNFINISHED ITEM)");

            Languages.AddToken("dice_PICKUP", $"");

            Languages.AddToken("dice_DESC", $"");

            Languages.AddToken("dice_LORE", $"");
        }
    }
}
