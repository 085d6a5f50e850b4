/*
 * Gives the six custom equipment pieces their effects by adding six handlers to the
 * EquipmentSlot.PerformEquipmentAction hook. Each handler compares the activated index with one
 * index field from Assets. On a match it adds timed buffs to the user's character body and returns
 * true without calling orig. Otherwise it passes the call to orig, so an activation moves down the
 * chain until a handler matches or the game's own method runs.
 */
using System;
using RoR2;
using R2API;
using R2API.Utils;
using UnityEngine;



namespace ItemPack
{
    public class Hooks
    {

        internal static void Init() //cover
        {
 
            // Cover: Cloak plus CloakSpeed, both for 4.2 seconds.
            On.RoR2.EquipmentSlot.PerformEquipmentAction += (orig, self, index) =>
            {
                if (index == Assets.CoverEquipmentIndex)
                {
                    self.characterBody.AddTimedBuff(BuffIndex.Cloak, 4.2f);
                    self.characterBody.AddTimedBuff(BuffIndex.CloakSpeed, 4.2f);
                    return true;
                }
                else
                   return orig(self, index);
            };



         




//zero
On.RoR2.EquipmentSlot.PerformEquipmentAction += (orig, self, index) =>
{
    // Zero: four elite affix buffs at once, each for 8 seconds.
    if (index == Assets.ZeroEquipmentIndex)
    {


        self.characterBody.AddTimedBuff(BuffIndex.AffixWhite, 8f);
        self.characterBody.AddTimedBuff(BuffIndex.AffixBlue, 8f);
        self.characterBody.AddTimedBuff(BuffIndex.AffixRed, 8f);
        self.characterBody.AddTimedBuff(BuffIndex.AffixPoison, 8f);

        return true;
    }
    else
      return orig(self, index);
    
};

     
//galactic
On.RoR2.EquipmentSlot.PerformEquipmentAction += (orig, self, index) =>
{
    // Galactic: three buffs for 10 seconds each, one of them NoCooldowns.
    if (index == Assets.GalacticEquipmentIndex)
    {
        self.characterBody.AddTimedBuff(BuffIndex.CooldownOnCrit, 10.0f);
        self.characterBody.AddTimedBuff(BuffIndex.SoulCost, 10.0f);
        self.characterBody.AddTimedBuff(BuffIndex.NoCooldowns, 10.0f);
        return true;
    }
    else
      return orig(self, index);
};

            //time
            On.RoR2.EquipmentSlot.PerformEquipmentAction += (orig, self, index) =>
            {
                if (index == Assets.TimeEquipmentIndex)
                {

                    self.characterBody.AddTimedBuff(BuffIndex.AffixBlue, 12.0f);

                    return true;
                }
                else
                  return orig(self, index);

            };


            On.RoR2.EquipmentSlot.PerformEquipmentAction += (orig, self, index) =>
            {
                // Immune lasts a quarter second longer than the other short buffs (1.5 vs 1.25),
                // and SmallArmorBoost lingers for 5 seconds.
                if (index == Assets.MomentEquipmentIndex)
                {

                    self.characterBody.AddTimedBuff(BuffIndex.crocoregen, 1.25f);
                    self.characterBody.AddTimedBuff(BuffIndex.Immune, 1.5f);
                    self.characterBody.AddTimedBuff(BuffIndex.ArmorBoost, 1.25f);
                    self.characterBody.AddTimedBuff(BuffIndex.CloakSpeed, 1.25f);
                    self.characterBody.AddTimedBuff(BuffIndex.SmallArmorBoost, 5f);

                  
                    return true;
                }
                else
                  return orig(self, index);

            };


      

            //dice



            On.RoR2.EquipmentSlot.PerformEquipmentAction += (orig, self, index) =>
            {
                if (index == Assets.DiceEquipmentIndex)
                {
                 
                    System.Random rnd = new System.Random();
                    // The upper bound of Next is exclusive, so dice is 1 to 5 and exactly one of
                    // the five branches below runs, each giving a 5-second buff.
                    int dice = rnd.Next(1, 6);
                    if (dice == 1)
                    self.characterBody.AddTimedBuff(BuffIndex.AffixWhite, 5f);
                    if (dice == 2)
                        self.characterBody.AddTimedBuff(BuffIndex.EngiShield, 5f);
                    if (dice == 3)
                        self.characterBody.AddTimedBuff(BuffIndex.AffixRed, 5f);
                    if (dice == 4)
                        self.characterBody.AddTimedBuff(BuffIndex.AffixBlue, 5f);
                    if (dice == 5)
                        self.characterBody.AddTimedBuff(BuffIndex.AffixPoison, 5f);



                    return true;
                }
                else
                  return orig(self, index);

            };



        }
    }
}
