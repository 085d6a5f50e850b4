/*
 * Tests a plug-in that registers six equipment definitions through R2API and makes using them
 * apply timed buffs. The static constructor loads the plug-in once. Each test then finds equipment
 * by its definition name, activates it on a fresh slot and body, and checks the buffs collected on
 * that body.
 */
using System.Collections.Generic;
using System.Linq;
using R2API;
using R2API.AssetPlus;
using RoR2;
using Xunit;
using static System.FormattableString;

public class PlugInTests
{
    // Registration is static, as in the game: the plug-in is loaded once for all tests.
    static PlugInTests() => new ItemPack.ItemPack().Awake();

    /// <summary>
    /// Each call builds a new slot and body, so buffs from earlier uses never carry over. It
    /// asserts the action's result before it returns the body's timed-buff list.
    /// </summary>
    static List<(BuffIndex buff, float duration)> Use(EquipmentIndex index, bool answer)
    {
        var slot = new EquipmentSlot { characterBody = new CharacterBody() };
        Assert.Equal(answer, slot.PerformEquipmentAction(index));
        return slot.characterBody.timedBuffs;
    }

    /// <summary>
    /// Single throws when no equipment has that name or when several do, so a missing or duplicate
    /// registration fails the calling test.
    /// </summary>
    static EquipmentIndex IndexOf(string name) => ItemAPI.Equipment.Single(e => e.Value.EquipmentDef.name == name).Key;

    [Fact]
    public void LoadingRegistersTheSixEquipmentWithTokensAndAssets()
    {
        // The expected order follows how ItemAPI.Equipment enumerates its values. Invariant keeps
        // the cooldown text independent of the current culture.
        Assert.Equal(new[] { "zero 90 Elemental Crystal", "cover 60 Night Cover", "galactic 80 Galactic Core", "time 90 Storm sphere", "moment 15 Last moment", "dice 25 Fork of fortune(UNFINISHED ITEM)" },
            ItemAPI.Equipment.Values.Select(e => Invariant($"{e.EquipmentDef.name} {e.EquipmentDef.cooldown} {Languages.Tokens[e.EquipmentDef.nameToken]}")));
        Assert.All(ItemAPI.Equipment.Values.Select(e => e.EquipmentDef), def =>
        {
            var tokens = new[] { def.nameToken, def.pickupToken, def.descriptionToken, def.loreToken };
            Assert.Equal(new[] { "_NAME", "_PICKUP", "_DESC", "_LORE" }.Select(suffix => def.name + suffix), tokens);
            Assert.All(tokens, token => Assert.True(Languages.Tokens.ContainsKey(token)));
            Assert.NotNull(ResourcesAPI.Load(def.pickupModelPath));
            Assert.NotNull(ResourcesAPI.Load(def.pickupIconPath));
        });
    }

    [Theory]
    [InlineData("zero", "AffixWhite 8, AffixBlue 8, AffixRed 8, AffixPoison 8")]
    [InlineData("cover", "Cloak 4.2, CloakSpeed 4.2")]
    [InlineData("galactic", "CooldownOnCrit 10, SoulCost 10, NoCooldowns 10")]
    [InlineData("time", "AffixBlue 12")]
    [InlineData("moment", "crocoregen 1.25, Immune 1.5, ArmorBoost 1.25, CloakSpeed 1.25, SmallArmorBoost 5")]
    public void UsingEquipmentAddsItsTimedBuffs(string name, string buffs) =>
        Assert.Equal(buffs, string.Join(", ", Use(IndexOf(name), true).Select(b => Invariant($"{b.buff} {b.duration}"))));

    [Fact]
    public void DiceAddsOneOfItsFiveBuffsForFiveSecondsEachUse()
    {
        var seen = new HashSet<BuffIndex>();
        // If the five buffs are equally likely, the chance that some buff never appears in 200
        // uses is at most 5·(4/5)^200, which is negligible.
        for (var i = 0; i < 200; i++)
        {
            var (buff, duration) = Assert.Single(Use(IndexOf("dice"), true));
            Assert.Equal(5f, duration);
            seen.Add(buff);
        }
        // Sorting by enum value makes the comparison independent of the order in which the buffs
        // were first seen.
        Assert.Equal(new[] { BuffIndex.AffixWhite, BuffIndex.AffixBlue, BuffIndex.AffixRed, BuffIndex.AffixPoison, BuffIndex.EngiShield }, seen.OrderBy(b => b));
    }

    [Fact]
    public void OtherEquipmentIsHandedOnToTheGame() => Assert.Empty(Use(0, false));
}
