/*
 * Holds static class tables and rules used when randomising units: the map sprite byte for each
 * class, a class's promotion tier, its stat focus and whether it is mounted, and the pairing
 * between mounted and dismounted forms. GetAvailablePromotions builds each class's promotion
 * candidates from weapon-themed class pools, with the default promotion moved to the front.
 * CharacterData writes a random candidate, the first one, or the second one for an event
 * promotion. GetRandomClass filters the whole Class enum through GetClassType, so a change to the
 * tiering also changes which classes can be rolled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace fe5Randomiser.classes
{
    /// <summary>
    /// Every member is static and keeps no state apart from lists and a dictionary that are filled
    /// in once by field initialisers.
    /// </summary>
    public static class HelperFunctions
    {
        /// <summary>
        /// CharacterData.UpdateMapSprite uses this indexer directly, so every class it can be given
        /// needs an entry here, because Dictionary throws KeyNotFoundException for a missing key.
        /// Several classes share a byte; Lord and Prince, for example, both map to 0x30.
        /// </summary>
        public static readonly Dictionary<Class, byte> MapSpriteByte = new Dictionary<Class, byte>
        {
            { Class.SocialKnight,  0x81 },
            { Class.LanceKnight,  0x87 },
            { Class.ArchKnight,  0x86 },
            { Class.AxeKnight,  0x84 },
            { Class.SwordKnight,  0x85 },
            { Class.Troubadour,  0x89 },
            { Class.DukeKnight,  0x83 },
            { Class.Paladin,  0x8B },
            { Class.PaladinF,  0x9C },
            { Class.BowKnight,  0x8D },
            { Class.ForrestKnight,  0x94 },
            { Class.MageKnight,  0x8F },
            { Class.GreatKnight,  0x8E },
            { Class.PegasusKnight,  0x91 },
            { Class.DragonRider,  0x80 },
            { Class.DragonKnight,  0x90 },
            { Class.BowFighter,  0x07 },
            { Class.SwordFighter,  0x04 },
            { Class.Swordmaster,  0x17 },
            { Class.Sniper,  0x21 },
            { Class.General,  0x10 },
            { Class.Baron,  0x1D },
            { Class.LanceArmour,  0x05 },
            { Class.AxeArmour,  0x0A },
            { Class.BowArmour,  0x27 },
            { Class.SwordArmour,  0x26 },
            { Class.Berserker,  0x06 },
            { Class.MountainThief,  0x12 },
            { Class.MountainThief2,  0x1A },
            { Class.Warrior,  0x19 },
            { Class.Hunter,  0x16 },
            { Class.Pirate,  0x1B },
            { Class.MageKnightDismounted,  0x31 },
            { Class.Lord,  0x30 },
            { Class.Prince,  0x30 },
            { Class.MageKnightFDismounted,  0x2D },
            { Class.Dancer,  0x0C },
            { Class.Priest,  0x15 },
            { Class.Mage,  0x01 },
            { Class.LoptoMage,  0x29 },
            { Class.ThunderMage,  0x2B },
            { Class.WindMage,  0x13 },
            { Class.HighPriest,  0x2C },
            { Class.Bishop,  0x35 },
            { Class.Sage,  0x3C },
            { Class.Bard,  0x39 },
            { Class.Sister,  0x11 },
            { Class.DarkMage,  0x2F },
            { Class.DarkBishop,  0x2E },
            { Class.Thief,  0x0F },
            { Class.ThiefFighter,  0x3B },
            { Class.LongArch,  0x95 },
            { Class.IronArch,  0x96 },
            { Class.KillerArch,  0x97 },
            { Class.AxeFighter,  0x45 },
            { Class.SocialKnightDismounted,  0x3F },
            { Class.LanceKnightDismounted,  0x3F },
            { Class.ArchKnightDismounted,  0x43 },
            { Class.AxeKnightDismounted,  0x3F },
            { Class.SwordKnightDismounted,  0x49 },
            { Class.TroubadourDismounted,  0x40 },
            { Class.DukeKnightDismounted,  0x41 },
            { Class.PaladinDismounted,  0x41 },
            { Class.PaladinFDismounted,  0x42 },
            { Class.BowKnightDismounted,  0x44 },
            { Class.ForrestKnightDismounted,  0x4A },
            { Class.GreatKnightDismounted,  0x41 },
            { Class.PegasusKnightDismounted,  0x42 },
            { Class.DragonRiderDismounted,  0x3F },
            { Class.DragonKnightDismounted,  0x4A },
            { Class.ArchKnightF,  0x9F },
            { Class.ArchKnightFDismounted,  0x47 },
            { Class.BowKnightF,  0xA0 },
            { Class.BowKnightFDismounted,  0x48 },
            { Class.DragonRiderF,  0x99 },
            { Class.DragonRiderFDismounted,  0x40 },
            { Class.DragonKnightF,  0x9A },
            { Class.DragonKnightFDismounted,  0x42 },
            { Class.PoisonArch,  0xA1 },
            { Class.MageF,  0x00 },
            { Class.ThunderMageF,  0x2A },
            { Class.LoptoMageF,  0x28 },
            { Class.WindMageF,  0x14 },
            { Class.MageKnightF,  0x9D },
            { Class.SageF,  0x3D },
            { Class.PriestF,  0x02 },
            { Class.HighPriestF,  0x1E },
            { Class.SwordFighterF,  0x0D },
            { Class.SwordMasterF,  0x1F },
            { Class.BowFighterF,  0x09 },
            { Class.SniperF,  0x20 },
            { Class.ThiefF,  0x3A },
            { Class.ThiefFighterF,  0x38 },
            { Class.Mercenary,  0x18 },
            { Class.PegasusRider,  0x82 },
            { Class.PegasusRiderDismounted,  0x40 },
            { Class.Soldier,  0x08 },
            { Class.Archer,  0x0B },
            { Class.MercenaryF,  0x1C }
        };

        /// <summary>
        /// Promotion pools grouped by the weapon type in their names. A class can sit in several
        /// pools: Baron is in every pool except light and dark.
        /// </summary>
        private static readonly List<Class> sword = new List<Class>()
        {
            Class.Dancer,
            Class.Baron, Class.Paladin,Class.PaladinF,Class.DukeKnight,Class.GreatKnight,
            Class.ForrestKnight, Class.Swordmaster, Class.SwordMasterF,Class.Mercenary,Class.MercenaryF,
            Class.PegasusKnight,Class.DragonKnight,Class.DragonKnightF,Class.General,Class.Prince,
            Class.ThiefFighter,Class.ThiefFighterF,Class.MageKnight,Class.MageKnightF
        };

        /// <summary>
        /// Also shared directly as lanceSword further down, so the same list object serves both
        /// names.
        /// </summary>
        private static readonly List<Class> lance = new List<Class>()
        {
            Class.Baron,Class.Paladin,Class.DukeKnight,
            Class.DragonKnight,Class.DragonKnightF,Class.PegasusKnight,Class.General
        };

        /// <summary>
        /// Intersected with sword to build axeSword; Intersect keeps this list's order, which gives
        /// Baron, GreatKnight, General, Mercenary, MercenaryF.
        /// </summary>
        private static readonly List<Class> axe = new List<Class>()
        {
            Class.Berserker,Class.Baron,Class.GreatKnight,Class.General,Class.Mercenary,
            Class.MercenaryF,Class.Warrior
        };

        private static readonly List<Class> bow = new List<Class>()
        {
            Class.Baron,Class.BowKnight,Class.Sniper,Class.SniperF,
            Class.Warrior,Class.General,Class.BowKnightF

        };

        /// <summary>
        /// Its intersection with sword holds only Baron and PaladinF, which form the Troubadour
        /// pool.
        /// </summary>
        private static readonly List<Class> staff = new List<Class>()
        {
            Class.Bishop,Class.DarkBishop,Class.Baron,Class.SageF,
            Class.HighPriest,Class.HighPriestF,Class.Sage,Class.DarkMage,Class.PaladinF
        };

        /// <summary>
        /// Intersected with light to give SageF and Sage, which the Bard and Sister pools use.
        /// </summary>
        private static readonly List<Class> anima = new List<Class>()
        {
            Class.Bishop,Class.DarkBishop,Class.Baron,Class.SageF,Class.DarkMage,
            Class.MageKnight, Class.MageKnightF, Class.Sage
        };

        private static readonly List<Class> light = new List<Class>()
        {
            Class.SageF,Class.HighPriestF,Class.Sage,Class.HighPriest
        };

        /// <summary>
        /// Shared directly as darkStaffAnima, so the LoptoMage pools hold only DarkBishop and
        /// DarkMage.
        /// </summary>
        private static readonly List<Class> dark = new List<Class>()
        {
            Class.DarkBishop, Class.DarkMage
        };

        /// <summary>
        /// Sorts a class into a tier. The named cases are checked first and win over the numeric
        /// ranges below them, so a class can be moved to another tier by listing it here without
        /// renumbering the enum.
        /// </summary>
        public static ClassType GetClassType(Class c)
        {
            switch (c)
            {
                // Every class listed here counts as Unused, so GetRandomClass never picks one.
                case Class.Nothing:
                case Class.LordKnightUU:
                case Class.MasterKnightUU:
                case Class.FalconKnightUU:
                case Class.DragonMasterUU:
                case Class.ForrestUU:
                case Class.EmperorUU:
                case Class.JuniorLordUU:
                case Class.BaronFUU:
                case Class.Civilian:
                case Class.DarkPrinceUU:
                case Class.LordKnightDismountedUU:
                case Class.MasterKnightDismountedUU:
                case Class.FalconKnightDismountedUU:
                case Class.DragonMasterDismountedUU:
                case Class.MasterKnightFUU:
                case Class.MasterKnightFDismountedUU:
                case Class.DragonMasterFUU:
                case Class.DragonMasterFDismountedUU:
                case Class.ForrestFUU:
                case Class.ThiefUU:
                    return ClassType.Unused;
                // These are forced to Promoted whatever their numeric value, and the next group is
                // forced to Unpromoted in the same way.
                case Class.DragonKnight:
                case Class.Berserker:
                case Class.Warrior:
                case Class.Prince:
                case Class.BowKnightF:
                case Class.DragonKnightF:
                case Class.MercenaryF:
                    return ClassType.Promoted;
                case Class.Bard:
                case Class.Sister:
                case Class.Thief:
                case Class.AxeFighter:
                case Class.ArchKnightF:
                case Class.DragonRiderF:
                case Class.PriestF:
                case Class.SwordFighterF:
                case Class.BowFighterF:
                case Class.ThiefF:
                    return ClassType.Unpromoted;
                // Dancer gets a tier of its own, and GetRandomClass includes that tier whether or
                // not promoted classes were asked for.
                case Class.Dancer:
                    return ClassType.Dancer;
                case Class.PoisonArch:
                    return ClassType.LongArch;
                case Class.DragonRiderDismounted:
                case Class.ArchKnightFDismounted:
                case Class.DragonRiderFDismounted:
                case Class.PegasusRiderDismounted:
                    return ClassType.Dismounted;
                case Class.MageKnightDismounted:
                case Class.MageKnightFDismounted:
                    return ClassType.DismountedP;
                // Any class not named above is placed by its underlying enum value in ascending
                // bands. An unnamed value of 10, for example, fails the first test (below 8) and
                // meets the second (below 18), so it is Promoted.
                default:
                    if ((int)c < 8) return ClassType.Unpromoted;
                    if ((int)c < 18) return ClassType.Promoted;
                    if ((int)c < 23) return ClassType.Unpromoted;
                    if ((int)c < 29) return ClassType.Promoted;
                    if ((int)c < 51) return ClassType.Unpromoted;
                    if ((int)c < 61) return ClassType.Promoted;
                    if ((int)c < 66) return ClassType.LongArch;
                    if ((int)c < 73) return ClassType.Dismounted;
                    if ((int)c < 98) return ClassType.DismountedP;
                    if ((int)c < 102) return ClassType.Unpromoted;
                    if ((int)c < 115) return ClassType.Promoted;
                    if ((int)c < 119) return ClassType.Unpromoted;
                    // Every value of 119 or more, including any value added to the enum later,
                    // falls through to Unused.
                    return ClassType.Unused;
            }
        }

        /// <summary>
        /// Only the listed classes get Magic, Hybrid, Quick or the armoured focus; every other
        /// class, unused ones included, defaults to Physical.
        /// </summary>
        public static ClassFocus GetClassFocus(Class c)
        {
            switch (c)
            {
                case Class.Priest:
                case Class.Mage:
                case Class.LoptoMage:
                case Class.ThunderMage:
                case Class.WindMage:
                case Class.HighPriest:
                case Class.Bishop:
                case Class.Sage:
                case Class.Bard:
                case Class.Sister:
                case Class.DarkMage:
                case Class.DarkBishop:
                case Class.MageF:
                case Class.ThunderMageF:
                case Class.LoptoMageF:
                case Class.WindMageF:
                case Class.SageF:
                case Class.PriestF:
                case Class.HighPriestF:
                    return ClassFocus.Magic;
                case Class.Troubadour:
                case Class.PaladinF:
                case Class.MageKnight:
                case Class.PegasusKnight:
                case Class.Baron:
                case Class.MageKnightDismounted:
                case Class.MageKnightFDismounted:
                case Class.TroubadourDismounted:
                case Class.PaladinFDismounted:
                case Class.PegasusKnightDismounted:
                case Class.MageKnightF:
                case Class.PegasusRider:
                case Class.PegasusRiderDismounted:
                    return ClassFocus.Hybrid;
                case Class.Dancer:
                case Class.Thief:
                case Class.ThiefFighter:
                case Class.SwordFighterF:
                case Class.SwordMasterF:
                case Class.BowFighterF:
                case Class.SniperF:
                case Class.ThiefF:
                case Class.ThiefFighterF:
                    return ClassFocus.Quick;
                case Class.General:
                case Class.LanceArmour:
                case Class.AxeArmour:
                case Class.BowArmour:
                case Class.SwordArmour:
                    return ClassFocus.Amoured;
                default:
                    return ClassFocus.Physical;
            }
        }

        /// <summary>
        /// Nothing is never mounted, the listed classes always are, and any other class counts as
        /// mounted only when its underlying value is below 21, so 20 gives true and 21 gives false.
        /// </summary>
        public static bool IsMounted(Class c)
        {
            switch (c)
            {
                case Class.Nothing:
                    return false;
                case Class.ArchKnightF:
                case Class.BowKnightF:
                case Class.DragonRiderF:
                case Class.DragonKnightF:
                case Class.DragonMasterFUU:
                case Class.MageKnightF:
                case Class.PegasusRider:
                    return true;
                default:
                    if ((int)c < 21)
                    {
                        return true;
                    }
                    return false;
            }
        }

        /// <summary>
        /// Returns the candidate promotions with the default one at index 0, or null for any class
        /// with no case below, which includes promoted classes. CharacterData checks for null and
        /// uses index 0 as the standard promotion and index 1 for an event promotion.
        /// </summary>
        public static Class[] GetAvailablePromotions(Class unpromoted)
        {
            // A Dismounted class is first swapped for its mounted form, so both forms share one
            // pool. If the pairing yields Nothing, the switch falls to the default case and
            // returns null.
            if (GetClassType(unpromoted) == ClassType.Dismounted)
                unpromoted = GetMountDismountClass(unpromoted);

            switch (unpromoted)
            {
                // Each case picks a pool and moves the default promotion to the front.
                // SocialKnight, for example, gets the lance list (Baron, Paladin, DukeKnight,
                // DragonKnight, DragonKnightF, PegasusKnight, General) reordered so that Paladin
                // comes first.
                case Class.SocialKnight:
                    return BringToFront<Class>(lanceSword, Class.Paladin).ToArray();
                case Class.LanceKnight:
                    return BringToFront<Class>(lanceSword, Class.DukeKnight).ToArray();
                case Class.ArchKnight:
                    return BringToFront<Class>(bow, Class.BowKnight).ToArray();
                case Class.AxeKnight:
                    // Traced through the axe and sword intersection: GreatKnight moves ahead of
                    // Baron, which gives GreatKnight, Baron, General, Mercenary, MercenaryF.
                    return BringToFront<Class>(axeSword, Class.GreatKnight).ToArray();
                case Class.SwordKnight:
                    return BringToFront<Class>(sword, Class.ForrestKnight).ToArray();
                // The staff and sword pool is Baron then PaladinF, so this returns PaladinF,
                // Baron.
                case Class.Troubadour:
                    return BringToFront<Class>(staffSword, Class.PaladinF).ToArray();
                case Class.DragonRider:
                    return BringToFront<Class>(lanceSword, Class.DragonKnight).ToArray();
                case Class.BowFighter:
                    return BringToFront<Class>(bow, Class.Sniper).ToArray();
                case Class.SwordFighter:
                    return BringToFront<Class>(sword, Class.Swordmaster).ToArray();
                case Class.LanceArmour:
                case Class.Soldier:
                    return BringToFront<Class>(lance, Class.General).ToArray();
                case Class.AxeArmour:
                    return BringToFront<Class>(axe, Class.General).ToArray();
                case Class.BowArmour:
                case Class.Archer:
                    return BringToFront<Class>(bow, Class.General).ToArray();
                case Class.SwordArmour:
                    return BringToFront<Class>(sword, Class.General).ToArray();
                case Class.MountainThief:
                case Class.MountainThief2:
                    return BringToFront<Class>(axe, Class.Warrior).ToArray();
                case Class.Hunter:
                    return BringToFront<Class>(bow, Class.Warrior).ToArray();
                case Class.Pirate:
                    return BringToFront<Class>(axe, Class.Berserker).ToArray();
                case Class.Lord:
                    return BringToFront<Class>(sword, Class.Prince).ToArray();
                // Dancer and ThiefF share the whole sword pool with ThiefFighterF first. Dancer
                // itself is in that pool, so it can be offered as its own promotion.
                case Class.Dancer:
                case Class.ThiefF:
                    return BringToFront<Class>(sword, Class.ThiefFighterF).ToArray();
                case Class.Priest:
                    return BringToFront<Class>(staff, Class.HighPriest).ToArray();
                case Class.Mage:
                case Class.ThunderMage:
                    return BringToFront<Class>(anima, Class.MageKnight).ToArray();
                // The dark pool with DarkMage moved forward gives DarkMage, DarkBishop.
                case Class.LoptoMage:
                case Class.LoptoMageF:
                    return BringToFront<Class>(darkStaffAnima, Class.DarkMage).ToArray();
                case Class.WindMage:
                    return BringToFront<Class>(anima, Class.Sage).ToArray();
                // Bard and Sister read the same two-class pool, SageF and Sage, and differ only in
                // which one is placed first.
                case Class.Bard:
                    return BringToFront<Class>(lightAnima, Class.Sage).ToArray();
                case Class.Sister:
                    return BringToFront<Class>(lightAnimaStaff, Class.SageF).ToArray();
                case Class.Thief:
                    return BringToFront<Class>(sword, Class.ThiefFighter).ToArray();
                case Class.AxeFighter:
                    return BringToFront<Class>(axe, Class.Mercenary).ToArray();
                case Class.ArchKnightF:
                    return BringToFront<Class>(bow, Class.BowKnightF).ToArray();
                case Class.DragonRiderF:
                    return BringToFront<Class>(lanceSword, Class.DragonKnightF).ToArray();
                case Class.MageF:
                    return BringToFront<Class>(anima, Class.SageF).ToArray();
                case Class.ThunderMageF:
                case Class.WindMageF:
                    return BringToFront<Class>(anima, Class.MageKnightF).ToArray();
                case Class.PriestF:
                    return BringToFront<Class>(staff, Class.HighPriestF).ToArray();
                case Class.SwordFighterF:
                    return BringToFront<Class>(sword, Class.SwordMasterF).ToArray();
                case Class.BowFighterF:
                    return BringToFront<Class>(bow, Class.SniperF).ToArray();
                case Class.PegasusRider:
                    return BringToFront<Class>(lanceSword, Class.PegasusKnight).ToArray();
                // No pool for any other class, so RandomisePromotion and CorrectPromotion leave
                // the ROM unchanged.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Static field initialisers run in the order they are written, so these must stay below
        /// the lists they read. Placed above them, they would read null lists and the type's static
        /// initialisation would fail.
        /// </summary>
        private static readonly List<Class> lanceSword = lance;
        /// <summary>
        /// Intersect returns distinct elements in the order of the first list, so the order of the
        /// axe list sets this pool's order.
        /// </summary>
        private static readonly List<Class> axeSword = axe.Intersect(sword).ToList();
        private static readonly List<Class> staffSword = staff.Intersect(sword).ToList();
        private static readonly List<Class> darkStaffAnima = dark;
        private static readonly List<Class> lightAnima = light.Intersect(anima).ToList();
        /// <summary>
        /// The same list object as lightAnima; BringToFront copies before reordering, so neither
        /// name's contents change.
        /// </summary>
        private static readonly List<Class> lightAnimaStaff = lightAnima;

        /// <summary>
        /// Returns a new list, so the shared pools are never reordered, even though lanceSword,
        /// darkStaffAnima and lightAnimaStaff point at other pools.
        /// </summary>
        private static List<T> BringToFront<T>(List<T> list, T item)
        {
            List<T> newList = new List<T>(list);
            // Remove drops only the first match, and the Insert below puts the item back at index
            // 0, so a present item still appears once. An item that is not in the list is simply
            // added in front, which makes the result one longer.
            newList.Remove(item);
            newList.Insert(0, item);
            return newList;
        }

        /// <summary>
        /// Picks uniformly from every enum member whose tier matches: Promoted when promoted is
        /// true, Unpromoted when it is false, and Dancer in both cases.
        /// </summary>
        public static Class GetRandomClass(Random random, bool promoted = false)
        {
            List<Class> classes = new List<Class>();

            // The candidate list is rebuilt on every call by checking each member of the Class
            // enum with GetClassType, so a tier change takes effect here with no other edits.
            foreach (Class value in Enum.GetValues(typeof(Class)))
            {

                ClassType classType = GetClassType(value);

                // Unused, Dismounted, DismountedP and LongArch classes never match, so those forms
                // are never rolled directly.
                if (((classType == ClassType.Promoted) && promoted) ||
                    ((classType == ClassType.Unpromoted) && !promoted) ||
                    (classType == ClassType.Dancer))
                {
                    classes.Add(value);
                }
            }

            // random.Next(n) returns a value from 0 to n - 1, so each candidate has an equal
            // chance.
            return classes.ElementAt(random.Next(classes.Count()));
        }

        // Gets the other class of a Mounted/Dismounted combo
        public static Class GetMountDismountClass(Class c)
        {
            // The pairs are symmetric, so calling this twice on a paired class gives back the
            // starting class: Paladin becomes PaladinDismounted and then Paladin again.
            switch (c)
            {
                case Class.SocialKnight:
                    return Class.SocialKnightDismounted;
                case Class.SocialKnightDismounted:
                    return Class.SocialKnight;
                case Class.LanceKnight:
                    return Class.LanceKnightDismounted;
                case Class.LanceKnightDismounted:
                    return Class.LanceKnight;
                case Class.ArchKnight:
                    return Class.ArchKnightDismounted;
                case Class.ArchKnightDismounted:
                    return Class.ArchKnight;
                case Class.ArchKnightF:
                    return Class.ArchKnightFDismounted;
                case Class.ArchKnightFDismounted:
                    return Class.ArchKnightF;
                case Class.AxeKnight:
                    return Class.AxeKnightDismounted;
                case Class.AxeKnightDismounted:
                    return Class.AxeKnight;
                case Class.SwordKnight:
                    return Class.SwordKnightDismounted;
                case Class.SwordKnightDismounted:
                    return Class.SwordKnight;
                case Class.DragonRider:
                    return Class.DragonRiderDismounted;
                case Class.DragonRiderDismounted:
                    return Class.DragonRider;
                case Class.DragonRiderF:
                    return Class.DragonRiderFDismounted;
                case Class.DragonRiderFDismounted:
                    return Class.DragonRiderF;
                case Class.PegasusRider:
                    return Class.PegasusRiderDismounted;
                case Class.PegasusRiderDismounted:
                    return Class.PegasusRider;
                case Class.Troubadour:
                    return Class.TroubadourDismounted;
                case Class.TroubadourDismounted:
                    return Class.Troubadour;
                case Class.DukeKnight:
                    return Class.DukeKnightDismounted;
                case Class.DukeKnightDismounted:
                    return Class.DukeKnight;
                case Class.Paladin:
                    return Class.PaladinDismounted;
                case Class.PaladinDismounted:
                    return Class.Paladin;
                case Class.PaladinF:
                    return Class.PaladinFDismounted;
                case Class.PaladinFDismounted:
                    return Class.PaladinF;
                case Class.PegasusKnight:
                    return Class.PegasusKnightDismounted;
                case Class.PegasusKnightDismounted:
                    return Class.PegasusKnight;
                case Class.GreatKnight:
                    return Class.GreatKnightDismounted;
                case Class.GreatKnightDismounted:
                    return Class.GreatKnight;
                case Class.ForrestKnight:
                    return Class.ForrestKnightDismounted;
                case Class.ForrestKnightDismounted:
                    return Class.ForrestKnight;
                case Class.DragonKnight:
                    return Class.DragonKnightDismounted;
                case Class.DragonKnightDismounted:
                    return Class.DragonKnight;
                case Class.DragonKnightF:
                    return Class.DragonKnightFDismounted;
                case Class.DragonKnightFDismounted:
                    return Class.DragonKnightF;
                case Class.BowKnight:
                    return Class.BowKnightDismounted;
                case Class.BowKnightDismounted:
                    return Class.BowKnight;
                case Class.BowKnightF:
                    return Class.BowKnightFDismounted;
                case Class.BowKnightFDismounted:
                    return Class.BowKnightF;
                case Class.MageKnight:
                    return Class.MageKnightDismounted;
                case Class.MageKnightDismounted:
                    return Class.MageKnight;
                case Class.MageKnightF:
                    return Class.MageKnightFDismounted;
                case Class.MageKnightFDismounted:
                    return Class.MageKnightF;
                // Any class without a partner, in either direction, returns Nothing, which callers
                // can check for.
                default:
                    return Class.Nothing;
            }
        }
    }
}
