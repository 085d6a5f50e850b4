// Plain stand-in for the game (RoR2) and its generated hooks (On.RoR2), which are not rebuilt: the types the plug-in uses.
// EquipmentSlot.PerformEquipmentAction runs the hooks down to the game's own action, which here adds no buff and answers false.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RoR2
{
    // The game's own equipment has the indices below Count.
    public enum EquipmentIndex { Count = 1 }

    public enum BuffIndex
    {
        Cloak, CloakSpeed, AffixWhite, AffixBlue, AffixRed, AffixPoison, CooldownOnCrit, SoulCost,
        NoCooldowns, crocoregen, Immune, ArmorBoost, SmallArmorBoost, EngiShield
    }

    public class EquipmentDef
    {
        public string name, pickupModelPath, pickupIconPath, nameToken, pickupToken, descriptionToken, loreToken;
        public float cooldown;
        public bool isLunar, canDrop, enigmaCompatible;
    }

    public struct ItemDisplayRule
    {
        public GameObject followerPrefab;
        public string childName;
        public Vector3 localPos, localAngles, localScale;
    }

    public class CharacterBody
    {
        // Each timed buff added, with its duration, in order.
        public readonly List<(BuffIndex buff, float duration)> timedBuffs = new List<(BuffIndex, float)>();

        public void AddTimedBuff(BuffIndex buff, float duration) => timedBuffs.Add((buff, duration));
    }

    public class EquipmentSlot
    {
        public CharacterBody characterBody;

        public bool PerformEquipmentAction(EquipmentIndex index) => On.RoR2.EquipmentSlot.Run(this, index);
    }
}

namespace On.RoR2
{
    public static class EquipmentSlot
    {
        public delegate bool orig_PerformEquipmentAction(global::RoR2.EquipmentSlot self, global::RoR2.EquipmentIndex index);
        public delegate bool hook_PerformEquipmentAction(orig_PerformEquipmentAction orig, global::RoR2.EquipmentSlot self, global::RoR2.EquipmentIndex index);

        // The game's own action; each hook added wraps what was there, so the hook added last runs first.
        internal static orig_PerformEquipmentAction Run = (self, index) => false;

        public static event hook_PerformEquipmentAction PerformEquipmentAction
        {
            add { var orig = Run; Run = (self, index) => value(orig, self, index); }
            remove => throw new NotSupportedException();
        }
    }
}
