/*
 * Checks the rules the randomiser rests on: stat and growth rolls, class focus correction, the
 * skill bit bytes, weapon ranks and replacement weapons, item grouping and the generic factions.
 * Each test seeds its own Random, so every roll repeats from run to run while loops still try many
 * draws. Tests that need item data read ItemData from a fresh SyntheticRom.Build image; the others
 * build their stat, rank and skill data from hand-written byte arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fe5Randomiser.characters;
using fe5Randomiser.classes;
using fe5Randomiser.items;
using fe5Randomiser.skills;
using Xunit;
using static fe5Randomiser.Tests.SyntheticRom;
using Helpers = fe5Randomiser.characters.Helpers;
using RandoMethod = fe5Randomiser.CoreProcess.RandoMethod;

namespace fe5Randomiser.Tests
{
    /// <summary>
    /// The rules that the randomisation rests on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void StandardIntRandoStaysWithinMinAndMax()
        {
            // The fixed seed makes a failure reproducible. Inputs 0..59 fall below, inside and
            // above the 3..40 range, and variances run from 0 to 200 in steps of 25.
            Random random = new Random(5);
            for (int input = 0; input < 60; input++)
            {
                for (int vari = 0; vari <= 200; vari += 25)
                {
                    Assert.InRange(CoreProcess.StandardIntRando(random, 3, 40, vari, input), 3, 40);
                }
            }
        }

        [Fact]
        public void AdjustedPoolKeepsClassFloorsAndSpreadsGrowthsInStepsOfFive()
        {
            Random random = new Random(3);
            for (int i = 0; i < 50; i++)
            {
                // The test puts low values in the first slots so that the assert exercises the
                // floors: after pooling, HP must be at least 10 and Bld at least 3. On failure the
                // message prints the whole line.
                StatLine bases = new StatLine(new byte[] { 2, 9, 0, 9, 9, 9, 1, 5, 0 }, false);
                bases.AdjustedPool(random, 0, 20, 50, true, false);
                Assert.True(bases.HP >= 10 && bases.Bld >= 3, bases.WriteLine(false));

                // After the pool is spread again with the last flag true, every growth must be a
                // multiple of five within 0..100.
                StatLine growths = new StatLine(new byte[] { 70, 40, 5, 45, 50, 20, 15, 30, 0 });
                growths.AdjustedPool(random, 0, 100, 50, false, true);
                Assert.All(growths.Stats, g => { Assert.Equal(0, g % 5); Assert.InRange(g, 0, 100); });
            }
        }

        [Fact]
        public void CorrectToFocusPutsMagicFirstForCastersAndStrengthFirstForFighters()
        {
            // Each line holds the values 2 and 9 in its second and third slots. The asserts show
            // that CorrectToFocus puts the larger value on Mag for Mage and Troubadour, and on Str
            // for General.
            StatLine mage = new StatLine(new byte[] { 20, 9, 2, 5, 5, 5, 5, 5, 5 });
            mage.CorrectToFocus(Class.Mage);
            StatLine knight = new StatLine(new byte[] { 20, 2, 9, 5, 5, 5, 5, 5, 5 });
            knight.CorrectToFocus(Class.General);
            StatLine troubadour = new StatLine(new byte[] { 20, 2, 9, 5, 5, 5, 5, 5, 5 });
            troubadour.CorrectToFocus(Class.Troubadour);

            Assert.Equal(new byte[] { 2, 9 }, new[] { mage.Str, mage.Mag });
            Assert.Equal(new byte[] { 9, 2 }, new[] { knight.Str, knight.Mag });
            Assert.Equal(new byte[] { 2, 9 }, new[] { troubadour.Str, troubadour.Mag });
        }

        [Fact]
        public void SkillBlockRoundTripsAndSkillRandoKeepsTheForcedSkillAndCanto()
        {
            SkillBlock block = new SkillBlock();
            block.SetSkills(new List<Skill> { Skill.Canto, Skill.Miracle, Skill.Brave });
            // Each skill is one bit in one of three bytes: Canto is 0x40 of the first byte,
            // Miracle 0x08 of the second and Brave 0x40 of the third. The same bit value can
            // therefore mean different skills in different bytes.
            Assert.Equal(new byte[] { 0x40, 0x08, 0x40 }, new[] { block.Skill1List, block.Skill2List, block.Skill3List });
            // The list is sorted before the comparison, so the test does not depend on the order
            // GetFullList returns.
            Assert.Equal(new[] { Skill.Canto, Skill.Miracle, Skill.Brave }, block.GetFullList().OrderBy(s => s).ToArray());

            Random random = new Random(1);
            for (int i = 0; i < 20; i++)
            {
                // The same block is rolled again on each pass. Every result must hold four skills,
                // include Steal (the forced skill passed last), keep Canto and drop Brave.
                block.SkillRando(RandoMethod.AdjustedSingle, random, false, 0, 3, 50, true, Skill.Steal);
                List<Skill> skills = block.GetFullList();
                Assert.Equal(4, skills.Count);
                Assert.Contains(Skill.Steal, skills);
                Assert.Contains(Skill.Canto, skills);
                Assert.DoesNotContain(Skill.Brave, skills);
            }
        }

        [Fact]
        public void SecondaryRankCountsARepeatedTopAndUsingAWeaponNeedsItsGroupAndRank()
        {
            // The secondary rank counts a repeated top value. In 70, 70, 30 the second highest is
            // 70, not 30; in 30, 70 it is 30.
            Assert.Equal(70, new WeaponRanks(new byte[] { 70, 70, 30, 0, 0, 0, 0, 0, 0, 0 }).GetSecondaryWeaponExp());
            Assert.Equal(30, new WeaponRanks(new byte[] { 30, 70, 0, 0, 0, 0, 0, 0, 0, 0 }).GetSecondaryWeaponExp());

            byte[] rom = Build();
            // Byte 7 of each 23-byte item entry is 50 in Build and is raised here to 150 for the
            // silver sword. The asserts then show that a sword rank of 100 accepts FireSword and
            // Mareeta's sword but rejects the silver sword and any bow.
            rom[ItemAt(Item.SilverSword) + 7] = 150;
            WeaponRanks swords = new WeaponRanks(new byte[] { 100, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
            Assert.True(swords.CanUseWeapon(new ItemData(Item.IronSword, rom)));
            Assert.True(swords.CanUseWeapon(new ItemData(Item.FireSword, rom)));
            Assert.True(swords.CanUseWeapon(new ItemData(Item.MareetasSword, rom)));
            Assert.False(swords.CanUseWeapon(new ItemData(Item.SilverSword, rom)));
            Assert.False(swords.CanUseWeapon(new ItemData(Item.IronBow, rom)));
        }

        [Fact]
        public void ReplacementFallsToALowerTierAndNeverHasACharacterLock()
        {
            byte[] rom = Build();
            // Skip(1) leaves out the first enum member; every other item becomes ItemData read
            // from the synthetic image.
            ItemData[] items = Enum.GetValues(typeof(Item)).Cast<Item>().Skip(1).Select(i => new ItemData(i, rom)).ToArray();
            // Rank index 0 is swords and index 8 is light magic, as the asserts below use them.
            WeaponRanks swords = new WeaponRanks(new byte[] { 250, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
            WeaponRanks light = new WeaponRanks(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 250, 0 });
            Random random = new Random(2);

            for (int i = 0; i < 30; i++)
            {
                // Over 30 draws, the replacement for Mareeta's locked sword must differ from it
                // and still be a sword. The true flag of GetGroup counts FireSword as Sword here.
                Item sword = ItemValue.GetReplacement(random, Item.MareetasSword, items, swords, true, false, false, true);
                Assert.NotEqual(Item.MareetasSword, sword);
                Assert.Equal(Group.Sword, Maps.GetGroup(sword, true));
            }
            // no S-rank tome is light magic, so the A rank's one is given
            Assert.Equal(Item.Rizziah, ItemValue.GetReplacement(random, Item.HolySword, items, light, true, false, false, true));
        }

        [Fact]
        public void GroupsFollowTheItemRanges()
        {
            Assert.Equal(Group.Sword, Maps.GetGroup(Item.BrokenSword));
            Assert.Equal(Group.FireSword, Maps.GetGroup(Item.FireSword));
            Assert.Equal(Group.Sword, Maps.GetGroup(Item.FireSword, true));
            Assert.Equal(Group.Lance, Maps.GetGroup(Item.IronLance));
            Assert.Equal(Group.Axe, Maps.GetGroup(Item.BrokenAxe));
            Assert.Equal(Group.Bow, Maps.GetGroup(Item.PoisonArch));
            Assert.Equal(Group.Fire, Maps.GetGroup(Item.Meteo));
            Assert.Equal(Group.Thunder, Maps.GetGroup(Item.DaimThunder));
            Assert.Equal(Group.Wind, Maps.GetGroup(Item.Holsety));
            Assert.Equal(Group.Light, Maps.GetGroup(Item.Lightning));
            Assert.Equal(Group.Staff, Maps.GetGroup(Item.KiaStaff));
            Assert.Equal(Group.Item, Maps.GetGroup(Item.BrokenBook));
            Assert.Equal(Group.Item, Maps.GetGroup(Item.DoorKey));
            // DefaultWeapon maps a group to the byte id of its fallback weapon.
            Assert.Equal((byte)Item.Lightning, Maps.DefaultWeapon[Group.Light]);
        }

        [Fact]
        public void FactionsHoldEachGenericUnderItsAllegianceAndItsTier()
        {
            List<List<Character>> factions = Helpers.GetFactions();
            // Characters with Invalid allegiance belong to no faction. Every other character sits
            // in the list indexed by its allegiance, in list 1 if promoted or list 0 if not, and
            // never in the other of those two lists.
            foreach (Character c in Enum.GetValues(typeof(Character)))
            {
                Allegiance allegiance = Helpers.GetGenericAllegiance(c);
                if (allegiance == Allegiance.Invalid)
                {
                    Assert.DoesNotContain(c, factions.SelectMany(f => f));
                    continue;
                }
                Assert.Contains(c, factions[(int)allegiance]);
                Assert.Contains(c, factions[Helpers.IsPromoted(allegiance) ? 1 : 0]);
                Assert.DoesNotContain(c, factions[Helpers.IsPromoted(allegiance) ? 0 : 1]);
            }
        }
    }
}
