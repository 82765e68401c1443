/*
 * Runs CoreProcess.RunProgram through the SyntheticRom helpers (Build, Run, Row, WeaponsOn and the
 * table offsets) and checks the output bytes. Each test builds a fresh synthetic ROM, switches on
 * one option group or edits a few bytes first, and then reads fixed records back. The checks cover
 * value ranges, bytes that must stay unchanged, and lines the spoiler log must contain. Across the
 * tests, a Max of 20 yields at most 19 and a Max of 6 at most 5, so the upper bound is treated as
 * exclusive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using fe5Randomiser.characters;
using fe5Randomiser.classes;
using fe5Randomiser.items;
using fe5Randomiser.skills;
using Helpers = fe5Randomiser.characters.Helpers;
using Xunit;
using static fe5Randomiser.Tests.SyntheticRom;
using Settings = fe5Randomiser.CoreProcess.RandomisationSettings;
using RandoMethod = fe5Randomiser.CoreProcess.RandoMethod;

namespace fe5Randomiser.Tests
{
    /// <summary>
    /// RunProgram on the synthetic ROM, with every option and then with each option group alone.
    /// </summary>
    public class RandomiseTests
    {
        /// <summary>
        /// Mixes AdjustedPool, AdjustedSingle and Chaotic across the rows, with Special set on
        /// several, so that one run goes through many randomiser paths at once; ballistas are left
        /// out.
        /// </summary>
        private static Settings AllOn()
        {
            return new Settings
            {
                CharBases = Row(0, 20, 50, RandoMethod.AdjustedPool, true), CharGrowths = Row(0, 100, 50, RandoMethod.AdjustedPool),
                CharClasses = Row(0, 20, 50, RandoMethod.AdjustedSingle, true), Skills = Row(0, 3, 50, RandoMethod.AdjustedSingle, true),
                MoveStars = Row(0, 5, 50), LeadStars = Row(0, 5, 50), PursuitCrit = Row(0, 5, 50), Fog = Row(1, 6, 100, RandoMethod.AdjustedSingle, true),
                Scrolls = Row(-10, 20, 50, RandoMethod.AdjustedPool), ClassBases = Row(0, 20, 50, RandoMethod.Chaotic), ClassMove = Row(4, 8, 50),
                Weapons = WeaponsOn(), Promotions = true, PrfLocks = true, FireHealPreps = true, AllTerrain = true,
                GenericCharacterRando = true, GenericFactionsPreserved = true, GenericIncludeBallista = false, EquipmentAllRando = true,
                DifficultyGrowths = true, DifficultyFixedGrowthBoost = true, DifficultyGrowthMod = 10,
                ItemShops = true, ItemChests = true, ItemVillages = true, ItemGives = true
            };
        }

        [Fact]
        public void EveryOptionKeepsTheLengthAndTheHeaderAndLogsEverySection()
        {
            byte[] rom = Build();
            // Read from the test's working folder; the headered run prepends these bytes to the
            // same ROM.
            byte[] header = File.ReadAllBytes("header.bin");
            byte[] plain = Run(AllOn(), rom, out string log);
            byte[] headered = Run(AllOn(), header.Concat(rom).ToArray(), out string headeredLog);

            // The output must keep the input's length but differ from it. The headered output must
            // be exactly 512 bytes longer, with its first 512 bytes equal to the header file.
            Assert.Equal(rom.Length, plain.Length);
            Assert.NotEqual(rom, plain);
            Assert.Equal(rom.Length + 512, headered.Length);
            Assert.Equal(header, headered.Take(512));
            foreach (string section in new[] { "CLASS", "ITEM", "SCROLL", "CHARACTER", "ENEMY GROWTH", "VILLAGE", "CHEST", "EVENT ITEM", "CHAPTER DATA", "VENDOR", "FOG" })
            {
                // Carriage returns are stripped so either line-ending style matches, and the
                // surrounding newlines require each section name to stand on a line of its own.
                Assert.Contains("\n" + section + "\n", log.Replace("\r", ""));
                Assert.Contains("\n" + section + "\n", headeredLog.Replace("\r", ""));
            }
        }

        private static Settings.RandomisationStandardRow PlayerRow(int min, int max, int var, RandoMethod method = RandoMethod.AdjustedSingle, bool special = false)
        {
            // Ticks only the Player group, with AdjustedSingle as the default method.
            return new Settings.RandomisationStandardRow(true, false, false, min, max, var, method, special);
        }

        private static byte[] Bytes(byte[] rom, int at, int count)
        {
            // Returns fewer than count bytes, with no error, when the range runs past the end of
            // the array.
            return rom.Skip(at).Take(count).ToArray();
        }

        private static Character[] Players()
        {
            // Every Character enum member whose group is Player; several tests use this to check
            // players one by one.
            return Enum.GetValues(typeof(Character)).Cast<Character>().Where(c => Helpers.CharacterGroup(c) == RandoGroup.Player).ToArray();
        }

        /// <summary>
        /// Casters lead with Mag, fighters with Str; hybrids may lead with either.
        /// </summary>
        private static void AssertFocus(Class c, byte str, byte mag)
        {
            // Used for class stat records and for character bases alike. Ties pass either way
            // because both comparisons use >=.
            ClassFocus focus = HelperFunctions.GetClassFocus(c);
            if (focus == ClassFocus.Magic) Assert.True(mag >= str, c.ToString());
            else if (focus != ClassFocus.Hybrid) Assert.True(str >= mag, c.ToString());
        }

        [Fact]
        public void ClassBasesAndMoveStayInRangeAndFollowTheClassFocus()
        {
            byte[] rom = Build();
            Settings settings = new Settings
            {
                ClassBases = Row(0, 20, 50, RandoMethod.Chaotic), ClassMove = Row(4, 8, 50, RandoMethod.Chaotic),
                CharBases = new Settings.RandomisationStandardRow(false, false, false, 0, 0, 0, RandoMethod.AdjustedSingle, true)
            };
            byte[] output = Run(settings, rom, out string log);

            foreach (Class c in Enum.GetValues(typeof(Class)))
            {
                // Class.Nothing is skipped and never read.
                if (c == Class.Nothing) continue;
                byte[] stats = Bytes(output, ClassAt(c), 8);
                if (HelperFunctions.GetClassType(c) == ClassType.Unused)
                {
                    // Unused classes must come out byte-for-byte unchanged across all eight bytes.
                    Assert.Equal(Bytes(rom, ClassAt(c), 8), stats);
                    continue;
                }
                // With bounds 0..20 the seven stats land in 0..19. Byte 7 is move, and with bounds
                // 4..8 it lands in 4..7.
                Assert.All(stats.Take(7), s => Assert.InRange(s, 0, 19));
                Assert.InRange(stats[7], 4, 7);
                AssertFocus(c, stats[1], stats[2]);
            }
            // Each class's log block begins with its name on one line and MHP on the next.
            Assert.Contains("SocialKnight:\nMHP", log.Replace("\r", ""));

            // without the class move row, class bases leave move alone
            byte[] basesOnly = Run(new Settings { ClassBases = Row(0, 20, 50) }, rom, out string _);
            // With only the bases row set, byte 7 (move) of every class after the first enum
            // member must equal the input.
            Assert.All(Enum.GetValues(typeof(Class)).Cast<Class>().Skip(1), c => Assert.Equal(rom[ClassAt(c) + 7], basesOnly[ClassAt(c) + 7]));
        }

        [Fact]
        public void ClassSkillsAreShuffledKeepingTheirCountAndCanto()
        {
            byte[] rom = Build();
            // No group is ticked and only Special is set, so the checks below look at class skill
            // blocks.
            byte[] output = Run(new Settings { Skills = new Settings.RandomisationStandardRow(false, false, false, 0, 3, 50, RandoMethod.AdjustedSingle, true) }, rom, out string log);

            int changed = 0;
            foreach (Class c in Enum.GetValues(typeof(Class)))
            {
                if (HelperFunctions.GetClassType(c) == ClassType.Unused) continue;
                // Class skill blocks start 19 bytes into each class record, which is why
                // ClassAt(c) + 19 is used.
                List<Skill> before = new SkillBlock(rom, ClassAt(c) + 19).GetFullList();
                List<Skill> after = new SkillBlock(output, ClassAt(c) + 19).GetFullList();
                Assert.Equal(before.Count, after.Count);
                // Canto must be present afterwards exactly when it was present before.
                Assert.Equal(before.Contains(Skill.Canto), after.Contains(Skill.Canto));
                Assert.DoesNotContain(Skill.Brave, after);
                // A class without Adept afterwards counts as changed, and at least one must count.
                if (!after.Contains(Skill.Adept)) changed++;
            }
            Assert.True(changed > 0);
            // Leaf's character skill bytes at 0x29 must stay as they were, because no character
            // group is ticked.
            Assert.Equal(Bytes(rom, CharacterAt(Character.Leaf) + 0x29, 3), Bytes(output, CharacterAt(Character.Leaf) + 0x29, 3));
        }

        [Fact]
        public void AllTerrainOpensImpassableCostsAndOtherwiseTheyAreCappedAt20()
        {
            byte[] rom = Build();
            byte[] capped = Run(new Settings(), rom, out string _);
            byte[] open = Run(new Settings { AllTerrain = true }, rom, out string _);
            // Costs are laid out as 44 bytes per movement type, so an entry sits at TerrainCosts +
            // mov * 44 + terrain.
            Func<byte[], int, int, byte> cost = (r, mov, terrain) => r[TerrainCosts + mov * 44 + terrain];

            // With default settings, movement type 8 on terrain 0x05 reads 20, while type 2 on the
            // same terrain stays at 1.
            Assert.Equal(20, cost(capped, 8, 0x05));
            Assert.Equal(1, cost(capped, 2, 0x05));
            // With AllTerrain, each listed pair must hold exactly the expected cost. Type 2 on
            // 0x05 still reads 1 under both settings.
            Assert.Equal(4, cost(open, 8, 0x05));
            Assert.Equal(4, cost(open, 7, 0x00));
            Assert.Equal(3, cost(open, 0, 0x1C));
            Assert.Equal(6, cost(open, 0, 0x22));
            Assert.Equal(4, cost(open, 6, 0x07));
            Assert.Equal(5, cost(open, 3, 0x07));
            Assert.Equal(1, cost(open, 2, 0x05));
        }

        [Fact]
        public void WeaponStatsAreRerolledInRangeWhileItemsAndBrokenWeaponsKeepTheirs()
        {
            byte[] rom = Build();
            byte[] output = Run(new Settings { Weapons = WeaponsOn() }, rom, out string log);

            // Bytes 1..5 of the Iron Sword record must each land in 1..60, and byte 2 must not be
            // 80.
            byte[] sword = Bytes(output, ItemAt(Item.IronSword) + 1, 5);
            Assert.All(sword, b => Assert.InRange(b, 1, 60));
            Assert.NotEqual(80, sword[1]);
            byte[] staff = Bytes(output, ItemAt(Item.RescueStaff) + 1, 5);
            // The Rescue Staff keeps its first two stat bytes, 5 and 80, while its fourth byte
            // must move away from 40.
            Assert.Equal(new byte[] { 5, 80 }, staff.Take(2));
            Assert.NotEqual(40, staff[3]);
            // Non-weapon items and broken weapons must keep all 23 bytes of their records.
            Assert.Equal(Bytes(rom, ItemAt(Item.Vulnerary), 23), Bytes(output, ItemAt(Item.Vulnerary), 23));
            Assert.Equal(Bytes(rom, ItemAt(Item.BrokenSword), 23), Bytes(output, ItemAt(Item.BrokenSword), 23));
            Assert.Contains("IronSword:\nDMG", log.Replace("\r", ""));
        }

        [Fact]
        public void PrfLockRemovalTurnsMareetasLockIntoD()
        {
            byte[] output = Run(new Settings { PrfLocks = true }, Build(), out string log);

            // Bytes 7 and 8 of the Mareeta's Sword record must read 100 and 0, which the log shows
            // as rank D.
            Assert.Equal(new byte[] { 100, 0 }, Bytes(output, ItemAt(Item.MareetasSword) + 7, 2));
            Assert.Contains("MareetasSword:\nPrf D", log.Replace("\r", ""));
        }

        [Fact]
        public void ScrollBonusesStayInStepsOfFiveWithinTheRangeForEachMethod()
        {
            byte[] rom = Build();
            foreach (RandoMethod method in new[] { RandoMethod.AdjustedPool, RandoMethod.AdjustedSingle, RandoMethod.Chaotic })
            {
                byte[] output = Run(new Settings { Scrolls = PlayerRow(-10, 20, 50, method) }, rom, out string log);

                // The table holds 12 records of 10 bytes, 120 bytes in all, and at least one byte
                // must change.
                Assert.NotEqual(Bytes(rom, ScrollTable, 120), Bytes(output, ScrollTable, 120));
                List<sbyte> bonuses = new List<sbyte>();
                for (int i = 0; i < 12; i++)
                {
                    // Each record's first byte is skipped. The nine bonuses are read as sbyte so
                    // that negatives come out signed; a stored 251 reads as -5.
                    bonuses.AddRange(Bytes(output, ScrollTable + i * 10 + 1, 9).Select(b => (sbyte)b));
                }
                Assert.All(bonuses, b => { Assert.Equal(0, b % 5); Assert.InRange(b, -10, 20); });
                // the pool stacks steps on one stat, both ways; the single method varies each bonus
                // around its own, and none here is above 10
                if (method == RandoMethod.AdjustedPool) Assert.True(bonuses.Max() > 5 && bonuses.Min() < -5);
                // Under AdjustedSingle, every bonus must stay within -10..15 on top of the
                // multiple-of-five check.
                if (method == RandoMethod.AdjustedSingle) Assert.All(bonuses, b => Assert.InRange(b, -10, 15));
                Assert.Contains("\nSCROLL\n", log.Replace("\r", ""));
            }
        }

        [Fact]
        public void PlayersGetAnUnpromotedClassItsSpriteAndThePrimaryRankInAUsableType()
        {
            byte[] rom = Build();
            Settings settings = new Settings { CharClasses = PlayerRow(0, 20, 50, RandoMethod.AdjustedSingle, true), CharBases = PlayerRow(0, 20, 50, RandoMethod.Chaotic) };
            byte[] output = Run(settings, rom, out string log);

            foreach (Character c in Enum.GetValues(typeof(Character)))
            {
                if (c == Character.Nothing) continue;
                int at = CharacterAt(c);
                if (Helpers.CharacterGroup(c) != RandoGroup.Player)
                {
                    // Non-player characters keep their class byte at 0x2C.
                    Assert.Equal(rom[at + 0x2C], output[at + 0x2C]);
                    continue;
                }
                Class now = (Class)output[at + 0x2C];
                // A player's new class must be unpromoted, a dancer or a dismounted class, and the
                // map sprite byte at 0x2E must match it.
                Assert.Contains(HelperFunctions.GetClassType(now), new[] { ClassType.Unpromoted, ClassType.Dancer, ClassType.Dismounted });
                Assert.Equal(HelperFunctions.MapSpriteByte[now], output[at + 0x2E]);

                // There are ten rank bytes at 0x14. Exactly nine must be 30, and the first 70 must
                // fall in a weapon group the class can use. If there is no 70, IndexOf gives -1,
                // which is not in the list, so the check fails.
                byte[] ranks = Bytes(output, at + 0x14, 10);
                List<Group> usable = new WeaponRanks(output, ClassAt(now) + 9).GetUsableWeapons();
                // For a class that can mount or dismount, weapons usable in the twin class also
                // count.
                Class twin = HelperFunctions.GetMountDismountClass(now);
                if (twin != Class.Nothing) usable.AddRange(new WeaponRanks(output, ClassAt(twin) + 9).GetUsableWeapons());
                Assert.Contains((Group)Array.IndexOf(ranks, (byte)70), usable);
                Assert.Equal(9, ranks.Count(r => r == 30));

                AssertFocus(now, output[at + 1], output[at + 2]);
            }
            Assert.Contains("Swd ", log);
        }

        [Fact]
        public void PromotionsAreDrawnFromTheClassPool()
        {
            byte[] rom = Build();
            // Finn is on foot as a Sword Knight with no promotion yet; Linonan's class has none
            rom[CharacterAt(Character.Finn) + 0x2C] = (byte)Class.SwordKnightDismounted;
            // Promotion records are 3 bytes each, with the promotion class at byte 2. Record i
            // belongs to character i + 1, so this clears Finn's entry.
            rom[PromotionTable + 1 * 3 + 2] = 0;
            rom[CharacterAt(Character.Linonan) + 0x2C] = (byte)Class.Paladin;
            byte[] output = Run(new Settings { Promotions = true }, rom, out string log);

            Assert.Contains((Class)output[PromotionTable + 1 * 3 + 2], HelperFunctions.GetAvailablePromotions(Class.SwordKnight));
            Assert.Equal(rom[0x3EE78A], output[0x3EE78A]);
            int changed = 0;
            // Each of the 34 records must draw from the promotions available to that character's
            // input class, and at least one must be something other than Paladin.
            for (int i = 0; i < 34; i++)
            {
                Class promotion = (Class)output[PromotionTable + i * 3 + 2];
                Assert.Contains(promotion, HelperFunctions.GetAvailablePromotions((Class)rom[CharacterAt((Character)(i + 1)) + 0x2C]));
                if (promotion != Class.Paladin) changed++;
            }
            Assert.True(changed > 0);
            // The byte at this address must be a valid promotion for Leaf's class, and the log
            // must mark an "(event)" line.
            Assert.Contains((Class)output[0x338AE5], HelperFunctions.GetAvailablePromotions(ClassOf(Character.Leaf)));
            Assert.Contains("(event)", log);
        }

        [Fact]
        public void BasesAndGrowthsChangeForTheTickedGroupsAndGenericGrowthsForTheEnemyTable()
        {
            byte[] rom = Build();
            Settings settings = new Settings
            {
                CharBases = new Settings.RandomisationStandardRow(true, true, false, 0, 20, 50, RandoMethod.Chaotic),
                CharGrowths = new Settings.RandomisationStandardRow(true, false, true, 0, 100, 50, RandoMethod.AdjustedPool)
            };
            byte[] output = Run(settings, rom, out string log);

            // Player and boss bases are ticked, so Leaf and Kempf get their first eight bytes
            // rerolled into 0..19.
            Assert.All(Bytes(output, CharacterAt(Character.Leaf), 8), b => Assert.InRange(b, 0, 19));
            Assert.All(Bytes(output, CharacterAt(Character.Kempf), 8), b => Assert.InRange(b, 0, 19));
            // Generic is ticked for growths but not for bases, yet this generic's first 20 bytes,
            // growths included, stay unchanged; generic growths go to the enemy table instead.
            Assert.Equal(Bytes(rom, CharacterAt(Character.MansterArcherPhys1), 20), Bytes(output, CharacterAt(Character.MansterArcherPhys1), 20));

            byte[] growths = Bytes(output, CharacterAt(Character.Leaf) + 0x0B, 9);
            Assert.NotEqual(Bytes(rom, CharacterAt(Character.Leaf) + 0x0B, 9), growths);
            Assert.All(growths, g => Assert.Equal(0, g % 5));
            // All 81 bytes of the enemy growth table must change as a block, and each entry must
            // be a multiple of five within 0..100.
            byte[] enemy = Bytes(output, EnemyGrowths, 81);
            Assert.NotEqual(Bytes(rom, EnemyGrowths, 81), enemy);
            Assert.All(enemy, g => { Assert.Equal(0, g % 5); Assert.InRange(g, 0, 100); });
            Assert.Contains("HP%", log);

            // with move included, move growth draws points of its own
            byte[] withMove = Run(new Settings { CharGrowths = PlayerRow(0, 100, 50, RandoMethod.AdjustedPool, true) }, rom, out string _);
            // The ninth growth byte (0x0B + 8) is move; with Special set, at least one player must
            // end up with a non-zero move growth.
            Assert.Contains(Players(), c => withMove[CharacterAt(c) + 0x0B + 8] > 0);
        }

        [Fact]
        public void StarsAndPursuitCriticalStayInRangeAndSpecialKeepsZeroes()
        {
            byte[] rom = Build();
            // Zeroing Finn's leadership byte gives the Special flag on LeadStars a zero to keep.
            rom[CharacterAt(Character.Finn) + 0x2D] = 0;
            Settings settings = new Settings
            {
                LeadStars = PlayerRow(0, 5, 50, RandoMethod.Chaotic, true), MoveStars = PlayerRow(0, 5, 50, RandoMethod.Chaotic),
                PursuitCrit = PlayerRow(0, 5, 50, RandoMethod.Chaotic)
            };
            byte[] output = Run(settings, rom, out string log);

            Assert.Equal(0, output[CharacterAt(Character.Finn) + 0x2D]);
            // For leadership (0x2D) and the bytes at 0x09 and 0x0A, every player lands in 0..4 and
            // at least one player changes. Kempf, who is not a player, keeps his value.
            foreach (int offset in new[] { 0x2D, 0x09, 0x0A })
            {
                Assert.All(Players(), c => Assert.InRange(output[CharacterAt(c) + offset], 0, 4));
                Assert.Contains(Players(), c => output[CharacterAt(c) + offset] != rom[CharacterAt(c) + offset]);
                Assert.Equal(rom[CharacterAt(Character.Kempf) + offset], output[CharacterAt(Character.Kempf) + offset]);
            }
            Assert.Contains("Leadership* ", log);
        }

        [Fact]
        public void CharacterSkillsAreRedrawnAndLaraKeepsSteal()
        {
            byte[] rom = Build();
            byte[] output = Run(new Settings { Skills = PlayerRow(0, 3, 50) }, rom, out string log);

            // Lara must keep Steal and end with exactly two skills, while every other player gets
            // exactly one.
            List<Skill> lara = new SkillBlock(output, CharacterAt(Character.Lara) + 0x29).GetFullList();
            Assert.Contains(Skill.Steal, lara);
            Assert.Equal(2, lara.Count);
            foreach (Character c in Players().Where(p => p != Character.Lara))
            {
                Assert.Single(new SkillBlock(output, CharacterAt(c) + 0x29).GetFullList());
            }
            // At least one player must end without Miracle, and Kempf's skill bytes stay as they
            // were.
            Assert.Contains(Players(), c => !new SkillBlock(output, CharacterAt(c) + 0x29).GetFullList().Contains(Skill.Miracle));
            Assert.Equal(Bytes(rom, CharacterAt(Character.Kempf) + 0x29, 3), Bytes(output, CharacterAt(Character.Kempf) + 0x29, 3));

            // the chaotic method sets the count from its bounds
            byte[] two = Run(new Settings { Skills = PlayerRow(2, 3, 50, RandoMethod.Chaotic) }, rom, out string _);
            // Bounds 2..3 with the Chaotic method give every player exactly two skills.
            Assert.All(Players(), c => Assert.Equal(2, new SkillBlock(two, CharacterAt(c) + 0x29).GetFullList().Count));
        }

        [Fact]
        public void DifficultyRaisesEnemyGrowthsAndTheBasesOfFixedUnits()
        {
            byte[] rom = Build();
            byte[] output = Run(new Settings { DifficultyGrowths = true, DifficultyFixedGrowthBoost = true, DifficultyGrowthMod = 10 }, rom, out string log);

            // With DifficultyGrowths and a mod of 10, the first nine enemy growths must equal this
            // exact list.
            Assert.Equal(new byte[] { 60, 40, 20, 40, 40, 30, 20, 30, 0 }, Bytes(output, EnemyGrowths, 9));
            // Kempf is a boss of fixed level 10: 10% of it adds 1 to every stat but move
            Assert.Equal(new byte[] { 21, 7, 3, 6, 7, 5, 6, 6, 0 }, Bytes(output, CharacterAt(Character.Kempf), 9));
            // Leaf is not a fixed unit, so his bases stay untouched.
            Assert.Equal(Bytes(rom, CharacterAt(Character.Leaf), 9), Bytes(output, CharacterAt(Character.Leaf), 9));
            Assert.Contains("HP% 60", log);
        }

        [Fact]
        public void VillageChestAndEventItemsAreReplacedButNeverWithALockedOne()
        {
            byte[] rom = Build();
            byte[] output = Run(new Settings { ItemVillages = true, ItemChests = true, ItemGives = true }, rom, out string log);

            // The enum values of Village, Chest and EventItem are used directly as byte offsets
            // into the ROM.
            int[] places = Enum.GetValues(typeof(Village)).Cast<int>().Concat(Enum.GetValues(typeof(Chest)).Cast<int>()).Concat(Enum.GetValues(typeof(EventItem)).Cast<int>()).ToArray();
            // At least one place must hold Mareeta's Sword in the input, so the check that it
            // never appears in the output has a case to test.
            Assert.Contains(places, p => rom[p] == (byte)Item.MareetasSword);
            Assert.NotEqual(places.Select(p => rom[p]), places.Select(p => output[p]));
            Assert.DoesNotContain(places, p => output[p] == (byte)Item.MareetasSword);
            // The log lists each place as "Name: Item", using the item actually written there.
            Assert.Contains($"{Village.Ch1Pugi}: {(Item)output[(int)Village.Ch1Pugi]}", log);
            Assert.Contains($"{Chest.Ch3Meteor}: {(Item)output[(int)Chest.Ch3Meteor]}", log);
            Assert.Contains($"{EventItem.Ch19KnightProof}: {(Item)output[(int)EventItem.Ch19KnightProof]}", log);
        }

        [Fact]
        public void GenericsKeepTheirFactionAndUnitsGetWeaponsTheyCanUse()
        {
            byte[] rom = Build();
            // Fred rides and holds a tome his dismounted class can use, so he needs no vulnerary
            rom[CharacterAt(Character.Fred) + 0x2C] = (byte)Class.SocialKnight;
            foreach (ArmyData fred in Army(rom).Where(a => a.CharacterID == Character.Fred))
            {
                fred.Inventory[0] = Item.DaimThunder;
                fred.WriteInventory();
            }
            byte[] output = Run(new Settings { GenericCharacterRando = true, GenericFactionsPreserved = true }, rom, out string log);

            List<ArmyData> before = Army(rom), after = Army(output);
            // No two army entries in the output may share the same StartIndex(0).
            Assert.Equal(after.Count, after.Select(a => a.StartIndex(0)).Distinct().Count());
            for (int i = 0; i < after.Count; i++)
            {
                Character was = before[i].CharacterID, now = after[i].CharacterID;
                Item[] inventory = after[i].Inventory;
                CharacterData unit = new CharacterData(output, now);
                bool ballista = HelperFunctions.GetClassType(unit.Class) == ClassType.LongArch;
                // Only generics with a valid allegiance whose input class is not LongArch must
                // keep their allegiance and must not become a ballista.
                if (Helpers.CharacterGroup(was) == RandoGroup.Generic && Helpers.GetGenericAllegiance(was) != Allegiance.Invalid && ClassOf(was) != Class.LongArch)
                {
                    Assert.Equal(Helpers.GetGenericAllegiance(was), Helpers.GetGenericAllegiance(now));
                    Assert.False(ballista);
                }
                if (Helpers.CharacterGroup(now) == RandoGroup.Generic && !ballista)
                {
                    WeaponRanks ranks = Helpers.Proficiencies(new ClassData(output, unit.Class), unit);
                    // Items in the Item group and those listed in ValueNA are left out; every
                    // other carried weapon must be usable under the unit's class and
                    // proficiencies.
                    Assert.All(inventory.Where(it => Maps.GetGroup(it) != Group.Item && !ItemValue.ValueNA.Contains(it)), it => Assert.True(ranks.CanUseWeapon(new ItemData(it, output)), $"{now} {it}"));
                }
                if (ballista) Assert.Equal(Item.LongArch, inventory[0]);
                if (now == Character.Lara) Assert.Equal(Item.Lockpick, inventory[1]);
                if (now == Character.Tanya) Assert.Equal(Item.DoorKey, inventory[1]);
                if (now == Character.Eyvel) Assert.Equal(Item.DoorKey, inventory[2]);
                if (now == Character.Fred)
                {
                    // Fred's first four slots must be two Daim Thunders, a Door Key and an empty
                    // slot.
                    Assert.Equal(new[] { Item.DaimThunder, Item.DaimThunder, Item.DoorKey, Item.Nothing }, inventory.Take(4).ToArray());
                }
            }
            Assert.Contains(after, a => a.CharacterID == Character.Fred);
            Assert.Contains(" -> ", log);
        }

        [Fact]
        public void PrepsGetFireHealKnightProofAndDoorKeyAndShopsHoldNoRepeats()
        {
            byte[] rom = Build();
            byte[] output = Run(new Settings { FireHealPreps = true, ItemShops = true }, rom, out string log);

            // The preparation shop must hold exactly these eight items in this order.
            Assert.Equal(new[] { Item.IronSword, Item.Vulnerary, Item.SteelLance, Item.Fire, Item.Fire, Item.HealStaff, Item.KnightProof, Item.DoorKey },
                new ShopData(Maps.ShopMemoryLocation[Shop.BattlePreps], output).inventory);
            foreach (Shop s in Enum.GetValues(typeof(Shop)))
            {
                Item[] items = new ShopData(Maps.ShopMemoryLocation[s], output).inventory;
                // The stock is the run of items before the first Nothing, and every slot after it
                // must also be Nothing.
                Item[] stock = items.TakeWhile(i => i != Item.Nothing).ToArray();
                // BattlePreps is skipped here because its fixed list above repeats Fire.
                if (s == Shop.BattlePreps) continue;
                Assert.All(items.Skip(stock.Length), i => Assert.Equal(Item.Nothing, i));
                Assert.Equal(stock.Length, stock.Distinct().Count());
                Assert.DoesNotContain(Item.MareetasSword, stock);
            }
            // The first 18 bytes of Vendor1 must differ from the input.
            Assert.NotEqual(Bytes(rom, Maps.ShopMemoryLocation[Shop.Vendor1], 18), Bytes(output, Maps.ShopMemoryLocation[Shop.Vendor1], 18));
            Assert.Contains("BattlePreps:", log);
        }

        [Fact]
        public void FogFlipsWithVarAndSpecialLetsClearChaptersGainFog()
        {
            byte[] rom = Build();
            byte[] flipped = Run(new Settings { Fog = PlayerRow(1, 6, 200, RandoMethod.AdjustedSingle, true) }, rom, out string log);
            byte[] kept = Run(new Settings { Fog = PlayerRow(1, 6, 0) }, rom, out string _);

            for (int i = 0; i < 35; i++)
            {
                // There are 35 chapter records, 0x34 bytes apart, and the fog byte sits at the
                // start of each.
                int at = Fog + i * 0x34;
                // A Var of 200 flips every chapter: a fogged chapter (non-zero) becomes 0 and a
                // clear one gains fog. The new fog values land in 1..5.
                Assert.Equal(rom[at] > 0 ? 0 : 1, Math.Min((int)flipped[at], 1));
                Assert.InRange(rom[at] > 0 ? kept[at] : flipped[at], 1, 5);
                // A Var of 0 keeps clear chapters clear, while fogged ones are still rerolled
                // within 1..5.
                if (rom[at] == 0) Assert.Equal(0, kept[at]);
            }
            Assert.Contains("Ch1: 0", log);
        }
    }
}
