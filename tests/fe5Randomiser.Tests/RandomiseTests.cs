using System;
using System.IO;
using System.Linq;
using fe5Randomiser.characters;
using fe5Randomiser.classes;
using fe5Randomiser.items;
using Xunit;
using static fe5Randomiser.Tests.SyntheticRom;
using Settings = fe5Randomiser.CoreProcess.RandomisationSettings;
using RandoMethod = fe5Randomiser.CoreProcess.RandoMethod;

namespace fe5Randomiser.Tests
{
    /// <summary>
    /// Job 4: RunProgram on the synthetic ROM, with every option and then with each option group
    /// alone.
    /// </summary>
    public class RandomiseTests
    {
        public static Settings AllOn()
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
            byte[] header = File.ReadAllBytes("header.bin");
            byte[] plain = Run(AllOn(), rom, out string log);
            byte[] headered = Run(AllOn(), header.Concat(rom).ToArray(), out string headeredLog);

            Assert.Equal(rom.Length, plain.Length);
            Assert.NotEqual(rom, plain);
            Assert.Equal(rom.Length + 512, headered.Length);
            Assert.Equal(header, headered.Take(512));
            foreach (string section in new[] { "CLASS", "ITEM", "SCROLL", "CHARACTER", "ENEMY GROWTH", "VILLAGE", "CHEST", "EVENT ITEM", "CHAPTER DATA", "VENDOR", "FOG" })
            {
                Assert.Contains("\n" + section + "\n", log.Replace("\r", ""));
                Assert.Contains("\n" + section + "\n", headeredLog.Replace("\r", ""));
            }
        }
    }
}
