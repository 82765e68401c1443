using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using fe5Randomiser.characters;
using fe5Randomiser.classes;
using fe5Randomiser.items;
using Xunit;
using Settings = fe5Randomiser.CoreProcess.RandomisationSettings;

// RunProgram writes spoilers.txt in the working folder, so runs must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fe5Randomiser.Tests
{
    /// <summary>
    /// A 4 MiB stand-in for a clean ROM, with plausible bytes wherever the randomiser reads, and a
    /// run of CoreProcess.RunProgram on it as the window makes one.
    /// </summary>
    public static class SyntheticRom
    {
        public const int ClassTable = 0x30000, CharacterTable = 0x31A2D, ItemTable = 0x1800C2;
        public const int PromotionTable = 0x402F1, ScrollTable = 0x40054, EnemyGrowths = 0x40246;
        public const int Fog = 0x2006D, TerrainCosts = 0x310BD;

        public static readonly Class[] Unpromoted = { Class.SocialKnight, Class.BowFighter, Class.Mage, Class.Priest, Class.Thief, Class.AxeFighter, Class.PegasusRider, Class.Lord, Class.Troubadour };
        public static readonly Class[] Promoted = { Class.Paladin, Class.Sniper, Class.Sage, Class.General, Class.Berserker, Class.Bishop };
        public static readonly Item[] Weapons = { Item.IronSword, Item.IronLance, Item.IronAxe, Item.IronBow, Item.Fire, Item.HealStaff };

        static SyntheticRom()
        {
            // The program reads its data files from its working folder and writes the log there.
            Environment.CurrentDirectory = Path.GetDirectoryName(new Uri(typeof(SyntheticRom).Assembly.CodeBase).LocalPath);
        }

        public static int ClassAt(Class c) { return ClassTable + ((int)c - 1) * 36; }
        public static int CharacterAt(Character c) { return CharacterTable + ((int)c - 1) * 48; }
        public static int ItemAt(Item i) { return ItemTable + ((int)i - 1) * 23; }

        /// <summary>
        /// Ballistae get a long arch, players and unpromoted generics an unpromoted class, the rest a
        /// promoted one.
        /// </summary>
        public static Class ClassOf(Character c)
        {
            RandoGroup group = Helpers.CharacterGroup(c);
            if (c.ToString().Contains("Ballist")) return Class.LongArch;
            if (group == RandoGroup.Player || (group == RandoGroup.Generic && !Helpers.IsPromoted(Helpers.GetGenericAllegiance(c))))
                return Unpromoted[(int)c % Unpromoted.Length];
            return Promoted[(int)c % Promoted.Length];
        }

        public static byte[] Build()
        {
            byte[] rom = new byte[0x400000];
            for (int i = 0; i < 512; i++) rom[i] = (byte)(i | 1);

            // class table: stats, one usable weapon rank, skills (Canto for mounted classes, Adept)
            foreach (Class c in Enum.GetValues(typeof(Class)))
            {
                if (c == Class.Nothing) continue;
                new byte[] { 20, 5, 1, 4, 5, 4, 6, 5 }.CopyTo(rom, ClassAt(c));
                rom[ClassAt(c) + 9 + (int)c % 10] = 100;
                rom[ClassAt(c) + 19] = (byte)(HelperFunctions.IsMounted(c) ? 0x40 : 0);
                rom[ClassAt(c) + 20] = 0x01;
            }

            // character table: bases, stars, growths, ranks, Miracle, class and leadership
            foreach (Character c in Enum.GetValues(typeof(Character)))
            {
                if (c == Character.Nothing) continue;
                int at = CharacterAt(c);
                new byte[] { 20, 6, 2, 5, 6, 4, 5, 5, 0, 1, 2, 60, 40, 10, 40, 40, 30, 20, 30, 0, 70, 30 }.CopyTo(rom, at);
                rom[at + 0x2A] = 0x08;
                rom[at + 0x2C] = (byte)ClassOf(c);
                rom[at + 0x2D] = 1;
            }

            // item table: group, stats and an E lock; Mareeta's sword keeps her lock
            foreach (Item i in Enum.GetValues(typeof(Item)))
            {
                if (i == Item.Nothing) continue;
                new byte[] { (byte)Maps.GetGroup(i), 5, 80, 5, 40, 0, 0, 50, 0 }.CopyTo(rom, ItemAt(i));
            }
            rom[ItemAt(Item.MareetasSword) + 7] = 78;
            rom[ItemAt(Item.MareetasSword) + 8] = 0x9a;

            for (int i = 0; i < 34; i++)
            {
                rom[PromotionTable + i * 3] = (byte)(i + 1);
                rom[PromotionTable + i * 3 + 2] = (byte)Class.Paladin;
            }
            for (int i = 0; i < 12; i++) new byte[] { 5, 0, 0, 10, 5, 0, 0, 251, 0 }.CopyTo(rom, ScrollTable + i * 10 + 1);
            for (int i = 0; i < 9; i++) new byte[] { 50, 30, 10, 30, 30, 20, 10, 20, 0 }.CopyTo(rom, EnemyGrowths + i * 9);
            for (int i = 0; i < 35; i++) rom[Fog + i * 0x34] = (byte)(i % 2 == 0 ? 3 : 0);

            // every movement type finds the impassable terrain ids at 255, but fliers at 1
            for (int mov = 0; mov < 12; mov++)
            {
                foreach (int ter in new[] { 0x00, 0x01, 0x05, 0x06, 0x07, 0x10, 0x1C, 0x1E, 0x20, 0x22, 0x27, 0x28 })
                    rom[TerrainCosts + mov * 44 + ter] = (byte)(mov == 2 ? 1 : 255);
            }

            int n = 0;
            foreach (Village v in Enum.GetValues(typeof(Village))) rom[(int)v] = (byte)(++n % 0xa7 + 1);
            foreach (Chest c in Enum.GetValues(typeof(Chest))) rom[(int)c] = (byte)(++n % 0xa7 + 1);
            foreach (EventItem e in Enum.GetValues(typeof(EventItem))) rom[(int)e] = (byte)(++n % 0xa7 + 1);
            foreach (int shop in Maps.ShopMemoryLocation.Values)
            {
                new byte[] { 1, 0, 0x8d, 0, 0x20, 0, 0x4e, 0, 0x68, 0, 0x8f }.CopyTo(rom, shop + 2);
            }

            // army entries: every character in turn, inside or outside the map, with a weapon
            n = 0;
            foreach (ArmyDataBlock block in Helpers.ArmyTable)
            {
                for (int e = 0; e < block.NumberOfEntries; e++, n++)
                {
                    int at = block.StartIndex + e * (block.Format == ArmyDataFormat.Short ? 0x14 : 0x18) + 2 * (int)block.Format;
                    int id = n % 342 + 1;
                    rom[at] = (byte)id;
                    rom[at + 1] = (byte)(id >> 8);
                    rom[at + 2] = (byte)(n % 2 == 0 ? 5 : 0x45);
                    rom[at + 8] = (byte)Weapons[n % Weapons.Length];
                    rom[at + 9] = (byte)Item.Vulnerary;
                    rom[at + 0xF] = 5;
                }
            }
            return rom;
        }

        /// <summary>
        /// Every army entry of the image, read as the program reads them.
        /// </summary>
        public static List<ArmyData> Army(byte[] rom)
        {
            return Helpers.ArmyTable.SelectMany(b => ArmyData.GenerateArmyDataList(b.StartIndex, b.NumberOfEntries, b.Format, rom)).ToList();
        }

        /// <summary>
        /// A row with every group ticked.
        /// </summary>
        public static Settings.RandomisationStandardRow Row(int min, int max, int var, CoreProcess.RandoMethod method = CoreProcess.RandoMethod.AdjustedSingle, bool special = false)
        {
            return new Settings.RandomisationStandardRow(true, true, true, min, max, var, method, special);
        }

        public static Settings.WeaponSettings WeaponsOn()
        {
            Settings.MinMaxVar range = new Settings.MinMaxVar(1, 60, 50);
            return new Settings.WeaponSettings(true, range, range, range, range, range, false, false);
        }

        /// <summary>
        /// Writes the image where the user would keep it, runs RunProgram on it and reads the log.
        /// </summary>
        public static byte[] Run(Settings settings, byte[] rom, out string log, int seed = 1)
        {
            string path = Path.GetFullPath("synthetic.sfc");
            File.WriteAllBytes(path, rom);
            byte[] result = CoreProcess.RunProgram(settings, seed, path);
            log = File.ReadAllText("spoilers.txt");
            return result;
        }
    }
}
