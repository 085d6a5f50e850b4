// The host's part: load the plug-in as the loader does, then use each named equipment (all of the pack when none is
// named) from a fresh body's slot, as the game does, and print what came of it.
using System;
using System.Linq;
using R2API;
using R2API.AssetPlus;
using RoR2;
using static System.FormattableString;

new ItemPack.ItemPack().Awake();

foreach (var name in args.Length > 0 ? args : ItemAPI.Equipment.Values.Select(e => e.EquipmentDef.name).ToArray())
{
    var slot = new EquipmentSlot { characterBody = new CharacterBody() };
    var equipment = ItemAPI.Equipment.FirstOrDefault(e => e.Value.EquipmentDef.name == name);
    var def = equipment.Value?.EquipmentDef;
    var used = slot.PerformEquipmentAction(def == null ? 0 : equipment.Key);
    var what = def == null ? "not in the pack, the game's equipment 0 used instead"
        : Invariant($"{Languages.Tokens[def.nameToken]}, cooldown {def.cooldown} s, model {ResourcesAPI.Load(def.pickupModelPath)?.name ?? "not found"}, icon {ResourcesAPI.Load(def.pickupIconPath)?.name ?? "not found"}");
    var buffs = slot.characterBody.timedBuffs.Select(b => Invariant($"{b.buff} {b.duration} s"));
    Console.WriteLine($"{name}: {what}; used: {used}; buffs: {(buffs.Any() ? string.Join(", ", buffs) : "none")}");
}
