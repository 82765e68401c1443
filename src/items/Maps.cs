/*
 * Holds the item-side tables and rules for the randomiser: two-way maps between rank locks and
 * their two-byte IDs, item grouping by weapon type, lists of items to leave alone, and ROM offsets
 * for scrolls and shops. RandoScrolls rewrites the nine stat bonuses of each of the twelve scroll
 * records in the ROM array by one of three methods. ItemValue sorts items into value tiers, and
 * GetReplacement draws from the original's tier, dropping lower when ViableReplacements filters
 * out every candidate. S-tier and scroll picks go into the shared takenUniques list, so none is
 * handed out twice until it is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Design;
using fe5Randomiser.characters;
using fe5Randomiser.classes;

namespace fe5Randomiser.items
{
    public static class Maps
    {
        /// <summary>
        /// Scroll records are scrollLength bytes apart from scrollStart, and the nine stat bytes
        /// sit after each record's first byte, hence the + 1 in every scroll address below.
        /// </summary>
        private static readonly int scrollStart = 0x40054;
        private static readonly int scrollLength = 10;
        private static readonly int statsLength = 9;
        private static readonly int noScrolls = 12;

        /// <summary>
        /// Scroll bonuses are handled in steps of roundedTo: min and max are divided by it on entry
        /// and results are multiplied back on write, so the totals 30 and 15 become centres of 6
        /// and 3 steps.
        /// </summary>
        private static readonly int roundedTo = 5;
        private static readonly int moveValueMultiplier = 5;
        private static readonly int vanillaScrollTotal = 30;
        private static readonly int vanillaNegativePool = 15;

        /// <summary>
        /// Rank letters E to A map to low bytes 50 to 250 with high byte 0, the same thresholds
        /// ProfRank uses, while the other keys are named locks with their own two-byte IDs.
        /// IDToProf below must hold the exact inverse of this map.
        /// </summary>
        public static readonly Dictionary<Prof, DoubleByte> ProfToID = new Dictionary<Prof, DoubleByte>()
        { {Prof.E, new DoubleByte(50,0x00) }, {Prof.D, new DoubleByte(100,0x00) }, {Prof.C, new DoubleByte(150,0x00) }, {Prof.B, new DoubleByte(200,0x00) },
            {Prof.A, new DoubleByte(250,0x00) }, {Prof.Nanna, new DoubleByte(218,0x99) }, {Prof.Asvel, new DoubleByte(222,0x99) }, {Prof.Sara, new DoubleByte(236,0x99) },
            {Prof.Sety, new DoubleByte(240,0x99) }, {Prof.Blagi, new DoubleByte(250,0x99) }, {Prof.Leaf, new DoubleByte(0,0x9a) }, {Prof.Othin, new DoubleByte(4,0x9a) },
            {Prof.Ishtar, new DoubleByte(10,0x9a) }, {Prof.KillerArch, new DoubleByte(26,0x9a) }, {Prof.PoisonArch, new DoubleByte(28,0x9a) }, {Prof.LongArch, new DoubleByte(14,0x9a) },
            {Prof.IronArch, new DoubleByte(34,0x9a) }, {Prof.Thief, new DoubleByte(40,0x9a) }, {Prof.Unlock, new DoubleByte(46,0x9a) }, {Prof.Saphy, new DoubleByte(54,0x9a) },
            {Prof.Beo, new DoubleByte(58,0x9a) }, {Prof.Finn, new DoubleByte(64,0x9a) }, {Prof.Deen, new DoubleByte(68,0x9a) }, {Prof.Mareeta, new DoubleByte(78,0x9a) },
            {Prof.Olwen, new DoubleByte(82,0x9a) }, {Prof.Reidrick, new DoubleByte(100,0x9a) }, {Prof.Hel, new DoubleByte(108,0x9a) }, {Prof.FalaLopto, new DoubleByte(118,0x9a) },
            {Prof.Broken, new DoubleByte(120,0x9a) } };

        /// <summary>
        /// Reverse lookup used by ViableReplacements on each candidate's Lock; a Lock with no entry
        /// here makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<DoubleByte, Prof> IDToProf = new Dictionary<DoubleByte, Prof>()
        {{new DoubleByte(50,0x00),Prof.E }, {new DoubleByte(100,0x00),Prof.D }, {new DoubleByte(150,0x00),Prof.C }, {new DoubleByte(200,0x00),Prof.B },
            {new DoubleByte(250,0x00),Prof.A }, {new DoubleByte(218,0x99),Prof.Nanna }, {new DoubleByte(222,0x99),Prof.Asvel }, {new DoubleByte(236,0x99),Prof.Sara },
            {new DoubleByte(240,0x99),Prof.Sety }, {new DoubleByte(250,0x99),Prof.Blagi }, {new DoubleByte(0,0x9a),Prof.Leaf }, {new DoubleByte(4,0x9a),Prof.Othin },
            {new DoubleByte(10,0x9a),Prof.Ishtar }, {new DoubleByte(26,0x9a),Prof.KillerArch }, {new DoubleByte(28,0x9a),Prof.PoisonArch }, {new DoubleByte(14,0x9a),Prof.LongArch },
            {new DoubleByte(34,0x9a),Prof.IronArch }, {new DoubleByte(40,0x9a),Prof.Thief }, {new DoubleByte(46,0x9a),Prof.Unlock }, {new DoubleByte(54,0x9a),Prof.Saphy },
            {new DoubleByte(58,0x9a),Prof.Beo }, {new DoubleByte(64,0x9a),Prof.Finn }, {new DoubleByte(68,0x9a),Prof.Deen }, {new DoubleByte(78,0x9a),Prof.Mareeta },
            {new DoubleByte(82,0x9a),Prof.Olwen }, {new DoubleByte(100,0x9a),Prof.Reidrick }, {new DoubleByte(108,0x9a),Prof.Hel }, {new DoubleByte(118,0x9a),Prof.FalaLopto }, 
            {new DoubleByte(120,0x9a),Prof.Broken } };

        /// <summary>
        /// Maps each named lock to a plain rank letter; locks not listed, such as the rank letters
        /// themselves, the arches, Hel or Broken, have no entry.
        /// </summary>
        public static readonly Dictionary<Prof, Prof> RemoveLocks = new Dictionary<Prof, Prof>
        { {Prof.Nanna, Prof.C }, {Prof.Asvel, Prof.C }, {Prof.Sara, Prof.A }, {Prof.Sety, Prof.A }, {Prof.Blagi, Prof.A }, {Prof.Reidrick, Prof.A }, {Prof.Beo, Prof.A },
            {Prof.Olwen, Prof.C }, {Prof.Leaf, Prof.C }, {Prof.Mareeta, Prof.D }, {Prof.Deen, Prof.A }, {Prof.Finn, Prof.B }, {Prof.Othin, Prof.E }, {Prof.FalaLopto, Prof.A },
            {Prof.Ishtar, Prof.A }, {Prof.Saphy, Prof.C }, {Prof.Thief, Prof.E }, {Prof.Unlock, Prof.E } };

        /// <summary>
        /// With swordfix every elemental sword falls back to Group.Sword; without it each gets its
        /// own group, with EarthSword sharing Group.LightSword.
        /// </summary>
        public static Group GetGroup(Item i, bool swordfix = false)
        {
            switch(i)
            {
                case Item.FireSword:
                    if (swordfix) return Group.Sword;
                    return Group.FireSword;
                case Item.ThunderSword:
                    if (swordfix) return Group.Sword;
                    return Group.ThunderSword;
                case Item.WindSword:
                    if (swordfix) return Group.Sword;
                    return Group.WindSword;
                case Item.LightSword:
                case Item.EarthSword:
                    if (swordfix) return Group.Sword;
                    return Group.LightSword;
                // These cases are matched before the range checks, so their group does not depend
                // on where they sit in the Item enum.
                case Item.Meteo:
                    return Group.Fire;
                case Item.Thunderstorm:
                    return Group.Thunder;
                case Item.Blizzard:
                    return Group.Wind;
                case Item.HolsetyUnlimited:
                    return Group.Wind;
                case Item.BrokenBook:
                    return Group.Item;
                default:
                    // Remaining items are grouped by their position in the Item enum: each bound
                    // is the first member of the next group, so anything below IronLance is a
                    // sword and anything from BrokenStaff on is Group.Item. The magic order
                    // implied is Fire, Thunder, Wind, Light, then Dark, followed by Staff.
                    if (i < Item.IronLance)
                        return Group.Sword;
                    if (i < Item.HandAxe)
                        return Group.Lance;
                    if (i < Item.IronBow)
                        return Group.Axe;
                    if (i < Item.Fire)
                        return Group.Bow;
                    if (i < Item.Thunder)
                        return Group.Fire;
                    if (i < Item.Tron)
                        return Group.Thunder;
                    if (i < Item.Lightning)
                        return Group.Wind;
                    if (i < Item.Poison)
                        return Group.Light;
                    if (i < Item.RecoverStaff)
                        return Group.Dark;
                    if (i < Item.BrokenStaff)
                        return Group.Staff;
                    else
                        return Group.Item;
            }
        }

        /// <summary>
        /// Values are Item enum values converted to bytes, so Convert.ToByte throws
        /// OverflowException if any exceeds 255. Only these eleven groups have entries; the
        /// elemental sword groups that GetGroup returns without swordfix have none.
        /// </summary>
        public static readonly Dictionary<Group, byte> DefaultWeapon = new Dictionary<Group, byte> 
        { {Group.Sword, Convert.ToByte(Item.ThinSword) }, {Group.Lance, Convert.ToByte(Item.ShortLance) }, {Group.Axe, Convert.ToByte(Item.HandAxe) },
            {Group.Bow, Convert.ToByte(Item.ShortBow) }, {Group.Fire, Convert.ToByte(Item.Fire) }, {Group.Thunder, Convert.ToByte(Item.Thunder) },
            {Group.Wind, Convert.ToByte(Item.Tron) }, {Group.Dark, Convert.ToByte(Item.Poison) }, {Group.Light, Convert.ToByte(Item.Lightning) },
            {Group.Staff, Convert.ToByte(Item.RecoverStaff) }, {Group.Item, Convert.ToByte(Item.DoorKey) } };

        /// <summary>
        /// This list is ItemValue.ValueNA plus the four arches; GetReplacement itself returns
        /// ValueNA items other than Nothing unchanged, while the arches sit in tiers C and D.
        /// </summary>
        public static bool DoNotRandomiseItem(Item i)
        {
            switch(i)
            {
                case Item.Nothing:
                case Item.BrokenSword:
                case Item.BrokenLance:
                case Item.BrokenAxe:
                case Item.LongArch:
                case Item.IronArch:
                case Item.KillerArch:
                case Item.PoisonArch:
                case Item.BrokenBow:
                case Item.Stone:
                case Item.HolsetyUnlimited:
                case Item.BrokenBook:
                case Item.Watch:
                case Item.KiaStaff:
                case Item.BrokenStaff:
                case Item.MasterProof:
                case Item.MemberCard:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A subset of DoNotRandomiseItem: the arches, Stone, KiaStaff, MasterProof and MemberCard
        /// stay in place there but are not listed here.
        /// </summary>
        public static bool DoNotTouchStats(Item i)
        {
            switch(i)
            {
                case Item.Nothing:
                case Item.BrokenSword:
                case Item.BrokenLance:
                case Item.BrokenAxe:
                case Item.BrokenBow:
                case Item.HolsetyUnlimited:
                case Item.BrokenBook:
                case Item.Watch:
                case Item.BrokenStaff:
                    return true;
                default:
                    return false;

            }
        }

        /// <summary>
        /// ViableReplacements drops these unless enableUnused is set, which leaves only HolySword,
        /// LoputousSword and Holsety as candidates in tier S.
        /// </summary>
        public static bool IsUnusedItem(Item i)
        {
            switch(i)
            {
                case Item.DarknessLance:
                case Item.GaeBolg:
                case Item.Gungnir:
                case Item.Volcannon:
                case Item.Falaflame:
                case Item.Torhammer:
                case Item.Aura:
                case Item.Loputous:
                case Item.EscapeStaff:
                case Item.BargainManual:
                case Item.PrayerManual:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// ViableReplacements drops these when the holder is an enemy; EscapeStaff is also an
        /// unused item, so an enemy is never offered it whatever enableUnused says.
        /// </summary>
        public static bool PlayerOnlyItem(Item i)
        {
            switch(i)
            {
                case Item.RescueStaff:
                case Item.TorchStaff:
                case Item.EscapeStaff:
                case Item.RepairStaff:
                case Item.Watch:
                case Item.KiaStaff:
                    return true;
                default:
                    return false;
            }
        }

        public static string PrintScroll(Scroll scroll, byte[] rom)
        {
            // Scroll enum values act as zero-based record indices, so the scroll with value 2
            // reads its stats from 0x40054 + 20 + 1.
            StatLine statLine = new StatLine(rom, scrollStart + ((int)scroll * scrollLength) + 1, true);
            return statLine.WriteLine(true, true, true);
        }

        /// <summary>
        /// Thresholds step by 50 to match the rank IDs in ProfToID: 175 gives C, 250 or more gives
        /// A, and anything below 50 gives Prof.Broken.
        /// </summary>
        public static Prof ProfRank(int proficiency)
        {
            if (proficiency < 50) return Prof.Broken;
            if (proficiency < 100) return Prof.E;
            if (proficiency < 150) return Prof.D;
            if (proficiency < 200) return Prof.C;
            if (proficiency < 250) return Prof.B;
            return Prof.A;
        }

        /// <summary>
        /// The three methods are checked independently, and any other RandoMethod value leaves the
        /// ROM unchanged.
        /// </summary>
        public static void RandoScrolls(CoreProcess.RandoMethod randoMethod, Random random, byte[] rom, int min, int max, int vari)
        {
            // Integer division truncates toward zero, so a min of -12 and a max of 23 become -2
            // and 4 steps.
            max = max / roundedTo;
            min = min / roundedTo;

            if(randoMethod == CoreProcess.RandoMethod.AdjustedPool)
            {
                for(int i = 0; i < noScrolls; i++)
                {
                    // Math.Min(min, 0) keeps the lower bound of both draws at or below zero; the
                    // last argument is the draw's centre, 6 steps for additions and 3 for
                    // subtractions.
                    int addValue = CoreProcess.StandardIntRando(random, Math.Min(min, 0), max, vari, vanillaScrollTotal / roundedTo);
                    int subValue = CoreProcess.StandardIntRando(random, Math.Min(min, 0), max, vari, vanillaNegativePool / roundedTo);
                    sbyte[] newArray = new sbyte[statsLength];

                    // Subtractions run first on an all-zero array, so when min is 0 or more none
                    // of them can apply; a subValue of 0 or less skips the loop entirely.
                    for (int ii = 0; ii < subValue; ii++)
                    {
                        // Next(8 * 5 + 1) gives 0 to 40, and dividing by 5 gives 0 to 8, so the
                        // ninth stat, index 8, is chosen only on 40.
                        int addrandom = random.Next((statsLength - 1) * moveValueMultiplier + 1);

                        int posn = addrandom / moveValueMultiplier;
                        // newArray holds raw bonuses in multiples of 5, so the bounds in steps are
                        // scaled back up; a draw that would pass the bound is skipped, which
                        // shrinks the total rather than moving it elsewhere.
                        if (newArray[posn] > min * roundedTo) newArray[posn] -= (sbyte)roundedTo;
                    }

                    // Each subtraction is matched by an extra addition, so the net gain is
                    // addValue steps when no bound blocks a draw: addValue 6 and subValue 3 give
                    // three -5s and nine +5s, net +30.
                    for (int ii = 0; ii < addValue + subValue; ii++)
                    {
                        int addrandom = random.Next((statsLength - 1) * moveValueMultiplier + 1);

                        int posn = addrandom / moveValueMultiplier;
                        if (newArray[posn] < max * roundedTo) newArray[posn] += (sbyte)roundedTo;
                    }

                    // Negative bonuses are stored as two's complement, so -5 becomes 0xFB, which
                    // AdjustedSingle reads back as -5 through its sbyte cast.
                    for(int ii = 0; ii < statsLength; ii++)
                    {
                        int finalPosn = scrollStart + (i * scrollLength) + ii + 1;
                        rom[finalPosn] = (byte)newArray[ii];
                    }
                }
            }
            if(randoMethod == CoreProcess.RandoMethod.AdjustedSingle)
            {
                for(int i = 0; i < noScrolls; i++)
                {
                    for (int ii = 0; ii < statsLength; ii++)
                    {
                        // Each existing bonus, read signed and in steps, is passed as the centre of
                        // the draw and the result is scaled back up by roundedTo.
                        rom[(scrollStart + (i * scrollLength) + ii + 1)] = (byte)(roundedTo * CoreProcess.StandardIntRando(random, min, max, vari, (sbyte)rom[(scrollStart + (i * scrollLength) + ii + 1)] / roundedTo));
                    }
                }
            } 
            // Random.Next throws ArgumentOutOfRangeException if the min in steps exceeds max + 1.
            if(randoMethod == CoreProcess.RandoMethod.Chaotic)
            {
                for (int i = 0; i < noScrolls; i++)
                {
                    for (int ii = 0; ii < statsLength; ii++)
                    {
                        // Random.Next excludes its upper bound, so max + 1 lets max steps itself be drawn.
                        rom[(scrollStart + (i * scrollLength) + ii + 1)] = (byte)(random.Next(min, max + 1) * roundedTo);
                    }
                }
            }

        }

        /// <summary>
        /// ROM offsets for each shop, keyed by the Shop enum.
        /// </summary>
        public static readonly Dictionary<Shop, int> ShopMemoryLocation = new Dictionary<Shop, int>
        { {Shop.BattlePreps, 0x29D69 }, {Shop.Vendor1, 0x18FD5B}, {Shop.Vendor2, 0x18FB25 }, {Shop.Vendor3, 0x18F65B}, {Shop.Vendor6, 0x18E661},
            {Shop.Armoury6, 0x18E674 }, {Shop.Vendor7, 0x18E218 }, {Shop.Vendor8, 0x18DE89 }, {Shop.Armoury8, 0x18DE77 }, {Shop.Vendor9, 0x18D83F},
            {Shop.Armoury9, 0x18D82D }, {Shop.Vendor10, 0x18D4F6 }, {Shop.Armoury10, 0x18D4E5 }, {Shop.Vendor12, 0x18CA21 }, {Shop.Vendor14, 0x18BFBC },
            {Shop.Armoury14, 0x18BFAA }, {Shop.Vendor15, 0x18B6EC }, {Shop.Vendor17a, 0x18AE22 }, {Shop.Armoury17a, 0x18AE34 }, {Shop.Vendor17b, 0x18A6E8 },
            {Shop.Armoury17b, 0x18A6D6 }, {Shop.Vendor20, 0x189889 }, {Shop.Vendor21, 0x189182 }, {Shop.Armoury21, 0x189170 }, {Shop.Vendor22, 0x188850 },
            {Shop.Armoury22, 0x18883E }, {Shop.Secret24, 0x0CF71A} };
    }

    /// <summary>
    /// Value tiers from S down to D, plus the scroll list that GetReplacement treats as part of
    /// tier A. Membership is tested with Contains, so an item in none of these lists, other than
    /// Item.Nothing, gathers no candidates and is replaced by Item.Nothing.
    /// </summary>
    public static class ItemValue
    {
        public static readonly Item[] ValueNA = new Item[]
        {
            Item.Nothing, Item.BrokenSword, Item.BrokenLance, Item.BrokenAxe, Item.BrokenBow, Item.Stone,
            Item.HolsetyUnlimited, Item.BrokenBook, Item.Watch, Item.KiaStaff, Item.BrokenStaff, Item.MasterProof,
            Item.MemberCard
        };

        public static readonly Item[] ValueS = new Item[]
        {
            Item.HolySword, Item.LoputousSword, Item.GaeBolg, Item.Gungnir, Item.Falaflame, Item.Torhammer,
            Item.Holsety, Item.Loputous
        };

        public static readonly Item[] ValueA = new Item[]
        {
            Item.SleepSword, Item.HeroSword, Item.KingSword, Item.EarthSword, Item.DarknessSword, Item.MareetasSword,
            Item.DragonLance, Item.DarknessLance, Item.HeroLance, Item.HeroAxe, Item.HeroBow, Item.DaimThunder,
            Item.Rizziah, Item.Blizzard, Item.WarpStaff, Item.SleepStaff, Item.EscapeStaff, Item.RepairStaff,
            Item.ThiefStaff, Item.LiveRing, Item.LegRing, Item.BargainManual, Item.WrathManual
        };

        private static readonly Item[] ValueB = new Item[]
        {
            Item.BerserkSword, Item.Beosword, Item.BlagiSword, Item.LightSword, Item.WindSword, Item.FireSword,
            Item.ThunderSword, Item.EliteSword, Item.MasterSword, Item.MasterLance, Item.Pugi, Item.MasterAxe,
            Item.MasterBow, Item.Grafucalibur, Item.Aura, Item.Fenrir, Item.FortifyStaff, Item.RescueStaff,
            Item.SilenceStaff, Item.BerserkStaff, Item.RewarpStaff, Item.SpeedRing, Item.MagicRing, Item.PowerRing,
            Item.BodyRing, Item.ShieldRing, Item.KnightProof, Item.EliteManual, Item.AmbushManual, Item.ContinueManual,
            Item.SunlightManual, Item.MoonlightManual
        };

        private static readonly Item[] ValueC = new Item[]
        {
            Item.SilverSword, Item.KillerSword, Item.ArmourKiller, Item.GreatSword, Item.SilverLance, Item.GreatLance,
            Item.KnightKiller, Item.KillerLance, Item.SilverAxe, Item.KillerAxe, Item.SilverBow, Item.KillerBow,
            Item.GreatBow, Item.IronArch, Item.KillerArch, Item.Volcannon, Item.Tron, Item.Wind, Item.Tornado,
            Item.Hell, Item.Meteo, Item.Thunderstorm, Item.Poison, Item.RecoverStaff, Item.PhysicStaff,
            Item.RestoreStaff, Item.UnlockStaff, Item.MagicUpStaff, Item.LuckRing, Item.SkillRing, Item.SDrink,
            Item.TreasureKey, Item.DuelManual, Item.PrayerManual, Item.AwarenesManual
        };

        private static readonly Item[] ValueD = new Item[]
        {
            Item.IronSword, Item.SteelSword, Item.ThinSword, Item.IronBlade, Item.PoisonSword, Item.Rapier,
            Item.ShortSword, Item.LongSword, Item.IronLance, Item.SteelLance, Item.ThinLance, Item.PoisonLance,
            Item.ShortLance, Item.LongLance, Item.Javelin, Item.IronAxe, Item.SteelAxe, Item.PoisonAxe, Item.HandAxe,
            Item.Hammer, Item.DevilAxe, Item.BattleAxe, Item.Poleaxe, Item.IronBow, Item.SteelBow, Item.PoisonBow,
            Item.ShortBow, Item.LongBow, Item.LongArch, Item.PoisonArch, Item.Fire, Item.Elfire, Item.Thunder,
            Item.Lightning, Item.Yotsmungand, Item.HealStaff, Item.MendStaff, Item.TorchStaff, Item.DoorKey,
            Item.BridgeKey, Item.Lockpick, Item.Vulnerary, Item.HolyWater, Item.Torch, Item.Antidote
        };

        private static readonly Item[] ValueScroll = new Item[]
        {
            Item.OdoScroll, Item.BaldoScroll, Item.HezulScroll, Item.DainScroll, Item.NobaScroll, Item.NeirScroll,
            Item.UlirScroll, Item.TordoScroll, Item.FalaScroll, Item.SetyScroll, Item.BlagiScroll, Item.HeimScroll
        };

        /// <summary>
        /// S-rank and scroll items handed out once stay excluded for the rest of the run;
        /// RunProgram clears the list when a run starts.
        /// </summary>
        internal static List<Item> takenUniques = new List<Item>();

        /// <summary>
        /// Candidates come from the original's tier; if the filters leave none, noTier carries the
        /// search to the next lower tier, down to D and never upward. Once a tier yields candidates
        /// noTier resets, so lower tiers are only added if the original is also listed in them.
        /// Example: an S-tier original whose S candidates are all filtered out draws from tier A
        /// and the scrolls instead.
        /// </summary>
        public static Item GetReplacement(Random random, Item original, ItemData[] _fullItemArray, WeaponRanks proficiency, bool forceWeapon, bool enableUnused, bool isEnemy, bool stavesEnabled, bool lootOnly = false)
        {
            List<Item> viable = new List<Item>();
            bool noTier = false;

            // Item.Nothing falls through this check and is filled from tier D further down.
            if (ValueNA.Contains(original) && original != Item.Nothing) return original;

            if(ValueS.Contains(original))
            {
                viable.AddRange(ViableReplacements(ValueS, proficiency, enableUnused, isEnemy, forceWeapon, stavesEnabled, lootOnly, _fullItemArray));
                if (viable.Count == 0) noTier = true;
                else noTier = false;
            }
            // Scroll originals draw from tier A and the scroll list together, exactly as A-tier
            // originals do.
            if(noTier || ValueA.Contains(original) || ValueScroll.Contains(original))
            {
                viable.AddRange(ViableReplacements(ValueA, proficiency, enableUnused, isEnemy, forceWeapon, stavesEnabled, lootOnly, _fullItemArray));
                viable.AddRange(ViableReplacements(ValueScroll, proficiency, enableUnused, isEnemy, forceWeapon, stavesEnabled, lootOnly, _fullItemArray));
                if (viable.Count == 0) noTier = true;
                else noTier = false;
            }
            if(noTier || ValueB.Contains(original))
            {
                viable.AddRange(ViableReplacements(ValueB, proficiency, enableUnused, isEnemy, forceWeapon, stavesEnabled, lootOnly, _fullItemArray));
                if (viable.Count == 0) noTier = true;
                else noTier = false;
            }
            if(noTier || ValueC.Contains(original))
            {
                viable.AddRange(ViableReplacements(ValueC, proficiency, enableUnused, isEnemy, forceWeapon, stavesEnabled, lootOnly, _fullItemArray));
                if (viable.Count == 0) noTier = true;
                else noTier = false;
            }
            if(noTier || ValueD.Contains(original) || original == Item.Nothing)
            {
                viable.AddRange(ViableReplacements(ValueD, proficiency, enableUnused, isEnemy, forceWeapon, stavesEnabled, lootOnly, _fullItemArray));
            }

            // Reached when every tier searched came up empty, for example when no D item passes
            // the filters, so the slot becomes Item.Nothing.
            if (viable.Count == 0) return Item.Nothing;
            else
            {
                Item selected = viable.ElementAt(random.Next(viable.Count()));
                // Only S items and scrolls are recorded; any other item can be picked again in
                // later calls.
                if (ValueS.Contains(selected) || ValueScroll.Contains(selected)) takenUniques.Add(selected);

                return selected;
            }

        }

        /// <summary>
        /// Checks run in order and the first failing one drops the item. _fullItemArray is indexed
        /// by item value minus one, so item 1 is at index 0.
        /// </summary>
        private static List<Item> ViableReplacements(Item[] possibilities, WeaponRanks proficiency, bool enableUnused, bool isEnemy, bool forceWeapon, bool stavesEnabled, bool forceLoot, ItemData[] _fullItemArray)
        {
            List<Item> viable = new List<Item>();

            foreach (Item p in possibilities)
            {
                if (Maps.IsUnusedItem(p) && !enableUnused) continue;
                if (forceWeapon && Maps.GetGroup(p) == Group.Item) continue;
                if (!stavesEnabled && Maps.GetGroup(p) == Group.Staff) continue;
                if (forceLoot && Maps.GetGroup(p) != Group.Item) continue;
                // Items whose lock maps to a Prof after Prof.A in enum order are never offered.
                if (Maps.IDToProf[_fullItemArray[(int)p-1].Lock] > Prof.A) continue;
                if (takenUniques.Contains(p)) continue;
                if (isEnemy && Maps.PlayerOnlyItem(p)) continue;

                // The holder's rank in the item's group, taken from GetGroup without swordfix,
                // must reach the lock's Prof as an integer; every candidate, weapon or not, goes
                // through this check.
                if (proficiency.GetWeaponProf(Maps.GetGroup(p)) < (int)Maps.IDToProf[_fullItemArray[(int)p - 1].Lock]) continue;

                viable.Add(p);
            }

            return viable;
        }

    }
}
