/*
 * Classifies values of the Character enum for the randomiser and holds fixed data tables: a
 * randomisation group, a generic allegiance, a fixed unit level and a dismount flag per character,
 * plus ArmyTable and two enemy growth constants. CharacterGroup and GetGenericAllegiance first
 * test named characters and only then fall back to bands of the enum's numeric value, so inserting
 * or reordering Character members changes what the bands return. GetFactions runs every Character
 * through GetGenericAllegiance and IsPromoted to bucket generic units. Proficiencies uses
 * CharacterGroup to decide whether a unit's weapon ranks start at the 250 cap. No method keeps
 * state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace fe5Randomiser.characters
{
    /// <summary>
    /// A collection of miscellaneous data tables/find methods.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// The group a character belongs to.
        /// </summary>
        public static RandoGroup CharacterGroup(Character c)
        {
            // Named cases are checked before the numeric bands in the default branch, so a listed
            // character keeps its group even when its numeric value falls in a band that maps
            // elsewhere. A switch cannot repeat a case label, so no named character can be given
            // two groups here.
            switch (c)
            {
                //Don't touch
                case Character.Nothing:
                case Character.Gunna:
                case Character.Leidrick:
                case Character.Yurius:
                case Character.Jabal:
                case Character.AlthennaRnd:
                case Character.Torabant:
                case Character.Arion:
                case Character.Civilian:
                case Character.Shupel:
                case Character.Kanto:
                case Character.Manheim:
                case Character.Opisu:
                case Character.Rilke:
                case Character.Yurius2:
                case Character.Manfroy:
                case Character.CivilianA:
                    // DontTouch covers Nothing, named characters such as Gunna and Manfroy, and
                    // the Civilian entries. Proficiencies treats this group like Player, Boss and
                    // GenericFixed: it adds the class rank to the character's own boost instead of
                    // starting at 250.
                    return RandoGroup.DontTouch;
                //Boss
                case Character.PitfighterMercenaryFight2:
                case Character.PitfighterWarriorFight2:
                case Character.PitfighterGeneralFight2:
                case Character.PitfighterSwordmasterFight2:
                case Character.PitfighterBerserkerFight2:
                case Character.LoptoDarkBishopFight2:
                case Character.FreegeBishopLdSt2Fight2:
                case Character.SwordmasterCharismaLunaFight2:
                case Character.LensterSoldierPhys1:
                case Character.MercenaryMvSt3Fight2:
                case Character.MercenaryMvSt4Fight2:
                    // In Proficiencies, BossGeneric units start every usable weapon rank at 250,
                    // as Generic and BossGrowth units do. LensterSoldierPhys1 sits here, but
                    // GetGenericAllegiance gives it the Leonster allegiance, so GetFactions still
                    // buckets it.
                    return RandoGroup.BossGeneric;
                case Character.RifisGangSwordFighterFight1:
                case Character.SilesiaPegasusRiderPhys1:
                case Character.DancerFight1:
                case Character.SisterMagic1:
                case Character.MercenaryFight2:
                case Character.SniperFight2:
                    // These six are named so they come out Generic whatever band their numeric
                    // value falls in; without these cases the default branch would decide.
                    return RandoGroup.Generic;
                case Character.Galzus:
                case Character.Eyrios:
                case Character.Xavier:
                    // Galzus, Eyrios and Xavier are forced to Player. In the default branch,
                    // Player is otherwise reached only by values below 51.
                    return RandoGroup.Player;
                case Character.Beldo:
                case Character.Izenau:
                case Character.Lumei:
                case Character.Gomez:
                case Character.Mallock:
                case Character.Ralgo:
                case Character.Kempf:
                case Character.Kodda:
                case Character.Aightman:
                case Character.Zail:
                case Character.Barrat:
                case Character.Leidrick2:
                case Character.Wolf:
                    // Boss units keep their own boosts in Proficiencies. Several of them, such as
                    // Kempf, Zail and Wolf, also have a fixed level in GetFixedUnitLevel, and
                    // Leidrick2 gets level 20 there.
                    return RandoGroup.Boss;
                //fixed stats
                case Character.MansterSoldierFixedStat:
                case Character.MansterBishopFixedStat:
                case Character.FreegeLongArchFixedStat:
                case Character.ThiefMvSt1FixedStat:
                case Character.FreegeLongArchFixedStat2:
                case Character.ThraciaDragonKnightFixedStat:
                case Character.ThraciaDragonKnightFixedStat2:
                    // GenericFixed is not one of the three groups that Proficiencies raises to
                    // 250, so these units keep boost plus class rank. Each character listed here
                    // also has an entry in GetFixedUnitLevel.
                    return RandoGroup.GenericFixed;
                //Boss growths
                case Character.WeissmanRnd:
                case Character.BugsRnd:
                case Character.RobosRnd:
                case Character.HannibalRnd:
                case Character.OltovPhys2:
                case Character.MakroiPhys2:
                case Character.BantolRnd:
                case Character.TormanRnd:
                    // BossGrowth joins BossGeneric and Generic in getting 250 in every usable
                    // weapon group from Proficiencies. RobosRnd and HannibalRnd are also explicit
                    // Invalid cases in GetGenericAllegiance, so GetFactions leaves them out of
                    // every list.
                    return RandoGroup.BossGrowth;
                //Generic
                default:
                    // Each test is an exclusive upper bound on the enum's numeric value, checked
                    // from low to high, so a value falls into the first band whose bound exceeds
                    // it. For example, 50 gives Player, 51 gives Generic, 240 gives BossGeneric
                    // (238 to 245) and 300 gives DontTouch (288 to 302). Anything from 318 up,
                    // including values past the last named member, gives Generic, and negative
                    // values land in Player. These bands apply only to characters not named above.
                    if      ((int)c < 51)  { return RandoGroup.Player; }
                    else if ((int)c < 65)  { return RandoGroup.Generic; }
                    else if ((int)c < 79)  { return RandoGroup.DontTouch; }
                    else if ((int)c < 102) { return RandoGroup.Generic; }
                    else if ((int)c < 107) { return RandoGroup.DontTouch; }
                    else if ((int)c < 111) { return RandoGroup.Boss; }
                    else if ((int)c < 126) { return RandoGroup.Generic; }
                    else if ((int)c < 147) { return RandoGroup.Boss; }
                    else if ((int)c < 154) { return RandoGroup.DontTouch; }
                    else if ((int)c < 165) { return RandoGroup.Generic; }
                    else if ((int)c < 171) { return RandoGroup.DontTouch; }
                    else if ((int)c < 229) { return RandoGroup.Generic; }
                    else if ((int)c < 234) { return RandoGroup.GenericFixed; }
                    else if ((int)c < 238) { return RandoGroup.Generic; }
                    else if ((int)c < 246) { return RandoGroup.BossGeneric; }
                    else if ((int)c < 254) { return RandoGroup.DontTouch; }
                    else if ((int)c < 272) { return RandoGroup.Generic; }
                    else if ((int)c < 277) { return RandoGroup.GenericFixed; }
                    else if ((int)c < 288) { return RandoGroup.Generic; }
                    else if ((int)c < 303) { return RandoGroup.DontTouch; }
                    else if ((int)c < 318) { return RandoGroup.Boss; }
                    else                   { return RandoGroup.Generic; }
            }

        }

        /// <summary>
        /// A generic character's affiliation
        /// </summary>
        public static Allegiance GetGenericAllegiance(Character c)
        {
            // Explicit cases are checked first and return at once. Otherwise the default case
            // breaks out of the switch and the numeric bands below decide. Invalid marks a
            // character that is not treated as a generic unit, and GetFactions skips it.
            switch (c)
            {
                // IsPromoted returns false for Manster, so GetFactions puts these units in list 0,
                // the unpromoted list.
                case Character.MansterArcherPhys1:
                case Character.MansterLongArchBallist:
                case Character.MansterAxeArmorPhys1:
                case Character.MercenarySwordFighterFight1duplicate:
                case Character.MercenarySwordFighterFight2:
                case Character.MansterLanceArmourPhys1:
                case Character.MansterThunderMageMagic1duplicate:
                case Character.MansterPriestMagic1:
                case Character.MansterThunderMageFMagic1:
                case Character.MansterSwordFighterPhys1:
                case Character.MansterPriestFight2:
                    return Allegiance.Manster;
                // PrManster counts as promoted in IsPromoted, so these three go to list 1 in
                // GetFactions.
                case Character.MansterBishopMagic2:
                case Character.MansterPaladinPhys1:
                case Character.MansterSniperPhys1:
                    return Allegiance.PrManster;
                // These are forced to Invalid even where their numeric value would fall in an
                // allegiance band, which keeps them out of every list that GetFactions builds.
                case Character.RobosRnd:
                case Character.Izenau:
                case Character.HannibalRnd:
                case Character.CivilianA:
                case Character.SwordmasterCharismaLunaFight2:
                case Character.Barrat:
                case Character.ThraciaDragonKnightFixedStat:
                case Character.Leidrick2:
                    return Allegiance.Invalid;
                // LifisCrew counts as unpromoted and PrLifis, given to RifisGangWarriorFight1
                // below, counts as promoted, so the gang is split across the two combined lists.
                case Character.RifisGangPirateFight1:
                case Character.RifisGangHunterFight1:
                case Character.RifisGangSwordFighterFight1:
                    return Allegiance.LifisCrew;
                case Character.RifisGangWarriorFight1:
                    return Allegiance.PrLifis;
                case Character.MercenarySwordFighterFight1:
                case Character.MercenarySocialKnightPhys1:
                case Character.MercenarySwordFighterFFight2:
                    return Allegiance.HiredSword;
                case Character.ThraciaLanceArmorPhys1:
                case Character.ThraciaSwordArmourPhys2:
                    return Allegiance.Thracia;
                case Character.ThraciaDragonKnightPhys1:
                case Character.ThraciaBishopMagic1:
                    return Allegiance.PrThracia;
                case Character.LensterLanceKnightPhys1:
                case Character.LensterArchKnightPhys1:
                case Character.LensterSoldierPhys1:
                    return Allegiance.Leonster;
                case Character.RoputoDarkMageMagic1:
                case Character.LoptoDarkBishopFight2:
                case Character.LoptoDarkMageMagic2:
                    return Allegiance.Lopto;
                case Character.ThiefFight1:
                case Character.PriestMagic1:
                case Character.DancerFight1:
                case Character.SisterMagic1:
                case Character.DragonRiderPhys1:
                case Character.BowFighterFFight2:
                case Character.SwordArmourPhys1:
                case Character.SoldierPhys1:
                case Character.SwordArmourPhys2:
                case Character.PirateFight1:
                    // Unaffiliated is unpromoted in IsPromoted, while PrUnaffiliated below is
                    // promoted.
                    return Allegiance.Unaffiliated;
                case Character.BishopMagic1:
                case Character.IronArchBallist:
                case Character.PaladinPhys1:
                case Character.BowKnightPhys1:
                case Character.MercenaryFPhys1:
                case Character.MercenaryFight2:
                case Character.SniperFight2:
                    return Allegiance.PrUnaffiliated;
                // Every Freege unit named here is PrFreege and therefore promoted; unpromoted
                // Freege units come only from the numeric bands below.
                case Character.TwentyFirstIronArchBallist:
                case Character.FreegeMageKnightPhys2:
                case Character.FreegeGreatKnightPhys1:
                case Character.FreegeBishopPhys1:
                case Character.FreegeMageKnightPhys1:
                case Character.FreegeBowKnightPhys1:
                case Character.FreegePaladinPhys1:
                case Character.FreegeSniperPhys1:
                case Character.FreegeMercenaryFight2:
                case Character.FreegeBishopMagic1:
                case Character.FreegeBowKnightPhys2:
                case Character.FreegePaladinPhys2:
                case Character.FreegeGeneralPhys2:
                case Character.FreegeIronArchBallist:
                    return Allegiance.PrFreege;
                case Character.SilesiaPegasusRiderPhys1:
                case Character.SilesiaPegasusRiderPhys2:
                    return Allegiance.Silesia;
                case Character.BanditWarriorFight1:
                case Character.BanditBerserkerFight1:
                    return Allegiance.PrBandit;
                case Character.BanditMountainThief2Fight2:
                    return Allegiance.Bandit;
                case Character.ResistanceSwordFighterPhys1:
                    return Allegiance.Resistance;
                case Character.AlsterMageKnightPhys1:
                    return Allegiance.PrAlster;
                case Character.AlsterSocialknightPhys1:
                    return Allegiance.Alster;
                case Character.GelbRitterMageKnightPhys1:
                    return Allegiance.GelbRitter;
                // Reached by any character not named above; break leaves the switch so the band
                // checks run.
                default:
                    break;
            }



            // Each bound is exclusive and the tests run from low to high, so the first bound
            // larger than the value wins. Example: 89 fails the tests against 62, 65, 81 and 88,
            // then passes the test against 91 and returns Bandit; 92 fails that test too and
            // returns Invalid at the next one.
            if ((int)c < 62)
            {
                // Any value below 62 that is not named above is not a generic unit.
                return Allegiance.Invalid;
            }
            else if ((int)c < 65)
            {
                // Only 62, 63 and 64 reach this band.
                return Allegiance.Manster;
            }
            else if ((int)c < 81)
            {
                return Allegiance.Invalid;
            }
            else if ((int)c < 88)
            {
                // Values 81 to 87.
                return Allegiance.Manster;
            }
            else if ((int)c < 91)
            {
                // 88 to 90 is the only band mapped to Bandit; other Bandit units come from
                // explicit cases.
                return Allegiance.Bandit;
            }
            else if ((int)c < 94)
            {
                return Allegiance.Invalid;
            }
            else if ((int)c < 97)
            {
                // Values 94 to 96.
                return Allegiance.Thracia;
            }
            else if ((int)c < 155)
            {
                // The wide gap from 97 to 154 has no banded generics; only characters named in the
                // switch get an allegiance there.
                return Allegiance.Invalid;
            }
            else if ((int)c < 163)
            {
                // Values 155 to 162.
                return Allegiance.Freege;
            }
            else if ((int)c < 177)
            {
                return Allegiance.Invalid;
            }
            else if ((int)c < 183)
            {
                // Values 177 to 182. PitFighter can be reached only through this band, because no
                // explicit case returns it.
                return Allegiance.PitFighter;
            }
            else if ((int)c < 189)
            {
                return Allegiance.Invalid;
            }
            else if ((int)c < 195)
            {
                // Values 189 to 194. Like PitFighter, MagiSquad can be reached only through its
                // band.
                return Allegiance.MagiSquad;
            }
            else if ((int)c < 202)
            {
                return Allegiance.Invalid;
            }
            else if ((int)c < 207)
            {
                return Allegiance.Freege;
            }
            else if ((int)c < 214)
            {
                return Allegiance.Invalid;
            }
            else if ((int)c < 225)
            {
                return Allegiance.Freege;
            }
            else if ((int)c < 229)
            {
                // Values 225 to 228 map to the promoted PrUnaffiliated allegiance.
                return Allegiance.PrUnaffiliated;
            }
            else if ((int)c < 234)
            {
                return Allegiance.Invalid;
            }
            else if ((int)c < 237)
            {
                // Values 234 to 236.
                return Allegiance.Unaffiliated;
            }
            else if ((int)c < 254)
            {
                return Allegiance.Invalid;
            }
            else if ((int)c < 272)
            {
                // Values 254 to 271.
                return Allegiance.Freege;
            }
            else if ((int)c < 278)
            {
                return Allegiance.Invalid;
            }
            else if ((int)c < 285)
            {
                return Allegiance.Freege;
            }
            else if ((int)c < 288)
            {
                // Values 285 to 287. Apart from this band, the only promoted results the bands
                // give are PitFighter, PrUnaffiliated and Lopto.
                return Allegiance.PrManster;
            }
            else if ((int)c < 318)
            {
                return Allegiance.Invalid;
            }
            else if ((int)c < 322)
            {
                // Values 318 to 321.
                return Allegiance.Lopto;
            }
            else if ((int)c < 327)
            {
                return Allegiance.Manster;
            }
            else if ((int)c < 333)
            {
                return Allegiance.Thracia;
            }
            else if ((int)c < 339)
            {
                // Values 333 to 338.
                return Allegiance.Resistance;
            }
            else
            {
                // Values of 339 and above, including any members added past the last band, are
                // Invalid unless they are named in the switch.
                return Allegiance.Invalid;
            }
        }

        /// <summary>
        /// A generic character's fixed unit level
        /// </summary>
        public static int GetFixedUnitLevel(Character c)
        {
            // Any character not listed returns 0. No listed level is 0, so 0 always means "no
            // fixed level" here; the listed levels run from 3 to 20.
            switch (c)
            {
                // Among the individually listed cases, levels range from 3 for
                // MansterSoldierFixedStat up to 19 for Phlaus.
                case Character.MansterSoldierFixedStat: return 3;
                case Character.Lumei: return 5;
                case Character.Izenau: return 6;
                case Character.Gomez: return 5;
                case Character.ThraciaDragonKnightFixedStat: return 7;
                case Character.Mallock: return 6;
                case Character.Ralgo: return 8;
                case Character.Kolho: return 8;
                case Character.Kodda: return 9;
                case Character.Kempf: return 10;
                case Character.MansterBishopFixedStat: return 10;
                case Character.Aightman: return 10;
                case Character.Rist: return 12;
                case Character.Semitol: return 13;
                case Character.Paluce: return 14;
                case Character.Barrat: return 15;
                case Character.Bluke: return 16;
                case Character.Gustaf: return 17;
                case Character.Zail: return 18;
                case Character.SilesiaPegasusRiderFixedStat: return 8;
                case Character.Muua: return 12;
                case Character.Zaom: return 13;
                case Character.Wolf: return 15;
                case Character.Baldack: return 14;
                case Character.Myura: return 14;
                case Character.Palman: return 14;
                case Character.Koruta: return 14;
                case Character.Reincock: return 5;
                case Character.Phlaus: return 19;
                case Character.Alphan: return 13;
                case Character.ThiefMvSt1FixedStat: return 12;
                case Character.FreegeLongArchFixedStat: return 10;
                case Character.FreegeLongArchFixedStat2: return 10;
                case Character.FreegeLongArchFixedStat3: return 12;
                case Character.FreegeLanceArmourFixedStat: return 12;
                case Character.FreegeAxeArmourFixedStat: return 14;
                case Character.FreegeSwordArmourFixedStat: return 16;
                case Character.FreegeMageKnightFFixedStat: return 14;
                case Character.FreegeTroubadourFixedStat: return 18;
                case Character.AlsterArchKnightFixedStat: return 15;
                case Character.AlsterBowKnightFixedStat: return 15;
                case Character.ThraciaDragonKnightFixedStat2: return 12;
                case Character.AlsterSocialknightFixedStat: return 16;

                // These share level 20 through fall-through case labels. Leidrick2 is among them
                // and is also a Boss in CharacterGroup.
                case Character.Beldo:
                case Character.Nikolaf:
                case Character.Koen:
                case Character.Ferden:
                case Character.Reinhardt:
                case Character.Eins:
                case Character.DreiDagudar:
                case Character.Drei:
                case Character.ElfSara:
                case Character.Elf:
                case Character.ZweiGalzus:
                case Character.Zwei:
                case Character.ZwölfLifis:
                case Character.Zwölf:
                case Character.FünfEyvel:
                case Character.Fünf:
                case Character.Leidrick2:
                    return 20;

                // The default covers every other enum value, including members added later.
                default: return 0;
            }
        }

        /// <summary>
        /// Gets lists of generic characters: all unpromoted ones, all promoted ones, then one list per allegiance.
        /// </summary>
        public static List<List<Character>> GetFactions()
        {
            // The result is indexed, not keyed. Position 0 holds the unpromoted list, position 1
            // the promoted list, and each allegiance's own list sits at that allegiance's numeric
            // value.
            List<List<Character>> toRet = new List<List<Character>>();

            // Only the number of Allegiance members matters here: the loop variable is not read,
            // and one empty list is added per member. For the indexing below to work, the
            // Allegiance enum's numeric values must fall between 0 and that count minus one.
            foreach (Allegiance a in Enum.GetValues(typeof(Allegiance)))
            {
                toRet.Add(new List<Character>());
            }

            // Enum.GetValues returns the values sorted by unsigned magnitude, so every list fills
            // in ascending numeric order of Character.
            foreach (Character c in Enum.GetValues(typeof(Character)))
            {
                // The allegiance decides both whether the character is kept and which lists
                // receive it.
                var allegiance = GetGenericAllegiance(c);
                // Non-generic characters are left out of every list, including the two combined
                // ones.
                if (allegiance == Allegiance.Invalid) { continue; }
                // The promoted test looks at the allegiance, not at the unit's class. For example,
                // every PrFreege unit goes to list 1 and every Freege unit goes to list 0.
                if (IsPromoted(allegiance))
                {
                    // ElementAt on a List uses its indexer, so these lookups take constant time.
                    toRet.ElementAt(1).Add(c);
                }
                else
                {
                    toRet.First().Add(c);
                }
                // Each kept character is added twice in all: once to a combined list and once to
                // the list at its allegiance's numeric value. A value outside the list count makes
                // ElementAt throw ArgumentOutOfRangeException.
                toRet.ElementAt((int)allegiance).Add(c);
            }

            // An allegiance with no members keeps an empty list, so the outer list always has one
            // entry per Allegiance member.
            return toRet;
        }

        /// <summary>
        /// Determines whether characters of a certain faction are promoted.
        /// </summary>
        /// <param name="a">The allegiance of the group.</param>
        public static bool IsPromoted(Allegiance a)
        {
            // Each named allegiance is marked promoted or unpromoted. Invalid and any member not
            // named fall to the default and count as unpromoted.
            switch (a)
            {
                case Allegiance.Manster:
                case Allegiance.LifisCrew:
                case Allegiance.Bandit:
                case Allegiance.HiredSword:
                case Allegiance.MagiSquad:
                case Allegiance.Thracia:
                case Allegiance.Leonster:
                case Allegiance.Freege:
                case Allegiance.Silesia:
                case Allegiance.Alster:
                case Allegiance.Resistance:
                case Allegiance.Unaffiliated:
                    // Unpromoted: GetFactions puts characters with these allegiances into list 0.
                    return false;
                case Allegiance.PrManster:
                case Allegiance.PrLifis:
                case Allegiance.PrBandit:
                case Allegiance.PrHired:
                case Allegiance.PitFighter:
                case Allegiance.Lopto:
                case Allegiance.PrThracia:
                case Allegiance.PrFreege:
                case Allegiance.PrAlster:
                case Allegiance.GelbRitter:
                case Allegiance.PrUnaffiliated:
                    // Promoted: GetFactions puts characters with these allegiances into list 1.
                    // PitFighter, Lopto and GelbRitter have no unpromoted counterpart among these
                    // cases.
                    return true;
                default:
                    // Reached by Invalid and by any Allegiance member not listed above.
                    return false;
            }
        }

        /// <summary>
        /// Gets the weapon proficiencies for a unit.
        /// </summary>
        /// <param name="altClass">The characters' alternate class, if it has one.</param>
        public static WeaponRanks Proficiencies(classes.ClassData unitClass, CharacterData unitCharacter, classes.ClassData altClass = null)
        {
            // Starts from a new WeaponRanks. Only groups the unit can use are written below; every
            // other group keeps whatever value the constructor sets.
            WeaponRanks calcProficiencies = new WeaponRanks();
            // The groups come from the main class. The alternate class can only add groups, never
            // remove them.
            List<items.Group> applicableRanks = unitClass.WeaponRanks.GetUsableWeapons();

            if (altClass != null)
            {
                // Runs only when an alternate class is passed; the parameter defaults to null.
                foreach (var gp in altClass.WeaponRanks.GetUsableWeapons())
                {
                    // The Contains check keeps each group once, so a group both classes can use is
                    // processed once and keeps its first position.
                    if (!applicableRanks.Contains(gp))
                    {
                        applicableRanks.Add(gp);
                    }
                }
            }

            // Ranks are computed separately for each weapon group, in the order of
            // applicableRanks.
            foreach (var gp in applicableRanks)
            {
                // The unit's own boost for this weapon group is the starting value.
                int calcRank = unitCharacter.ProficiencyBoosts.Ranks[(int)gp];
                // The group depends only on the character, so every weapon group of one unit takes
                // the same branch.
                switch (CharacterGroup(unitCharacter.Identity))
                {
                    case RandoGroup.BossGeneric:
                    case RandoGroup.BossGrowth:
                    case RandoGroup.Generic:
                        // Generic, BossGeneric and BossGrowth units discard their boost and start
                        // at 250. Because the clamp below caps the sum at 250, they end at 250 in
                        // every usable group whenever the class rank is not negative.
                        calcRank = 250;
                        break;
                    default:
                        break;
                }

                if (altClass == null)
                {
                    // Without an alternate class, the main class's rank is added as is. Example: a
                    // boost of 30 and a class rank of 71 give 101.
                    calcRank += unitClass.WeaponRanks.Ranks[(int)gp];
                }
                else
                {
                    // With an alternate class, only the better of the two class ranks is added.
                    // Example: a boost of 20, a main rank of 10 and an alternate rank of 51 give
                    // 20 + max(10, 51) = 71.
                    calcRank += Math.Max(unitClass.WeaponRanks.Ranks[(int)gp], altClass.WeaponRanks.Ranks[(int)gp]);
                }

                // Caps the total at 250. Example: a boost of 200 plus a class rank of 80 gives
                // 280, which is stored as 250. The cap also keeps the value below 256, so the byte
                // cast does not wrap.
                if (calcRank > 250)
                {
                    calcRank = 250;
                }

                // Writes the result at the weapon group's index.
                calcProficiencies.Ranks[(int)gp] = (byte)calcRank;
            }


            return calcProficiencies;
        }

        /// <summary>
        /// Sometimes you just really gotta get off.
        /// </summary>
        public static bool EnsureDismounted(Character ch)
        {
            // Returns true only for the named characters and false for every other value, without
            // looking at the unit's class. Fall-through labels give all the named characters the
            // same result.
            switch (ch)
            {
                case Character.Lara:
                case Character.Brighton:
                case Character.Felgus:
                case Character.Asvel:
                case Character.Machyua:
                case Character.Nanna:
                case Character.Dalshein:
                case Character.Pahn:
                case Character.Oruen:
                case Character.Rifis:
                case Character.Karin:
                case Character.Trewd:
                case Character.Mareeta:
                case Character.Tina:
                case Character.Beldo:
                case Character.RobosRnd:
                case Character.Galzus:
                case Character.Lumei:
                case Character.Gomez:
                case Character.OltovPhys2:
                case Character.Gustaf:
                case Character.PitfighterMercenaryFight2:
                case Character.PitfighterWarriorFight2:
                case Character.PitfighterGeneralFight2:
                case Character.PitfighterSwordmasterFight2:
                case Character.PitfighterBerserkerFight2:
                case Character.BantolRnd:
                case Character.LoptoDarkBishopFight2:
                case Character.ThiefMvSt1FixedStat:
                // Xavier and each of Xaviers0 through Xaviers7 are listed separately, so every one
                // of them returns true.
                case Character.Xavier:
                case Character.Xaviers0:
                case Character.Xaviers1:
                case Character.Xaviers2:
                case Character.Xaviers3:
                case Character.Xaviers4:
                case Character.Xaviers5:
                case Character.Xaviers6:
                case Character.Xaviers7:
                case Character.LensterSoldierPhys1:
                case Character.MercenaryMvSt3Fight2:
                case Character.MercenaryMvSt4Fight2:
                // Eins through Fünf and Leidrick2 also share level 20 in GetFixedUnitLevel.
                case Character.Eins:
                case Character.DreiDagudar:
                case Character.Drei:
                case Character.ElfSara:
                case Character.Elf:
                case Character.ZweiGalzus:
                case Character.Zwei:
                case Character.ZwölfLifis:
                case Character.Zwölf:
                case Character.FünfEyvel:
                case Character.Fünf:
                case Character.Leidrick2:
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Entries for one ChapterNames value are kept together; each entry gives a hex literal, an
        /// integer, a Short or Long ArmyDataFormat and the chapter. The readonly modifier fixes
        /// only the array reference, so its elements can still be replaced at run time. The hex
        /// literals are not in one sorted order: the Ch24 entries use much smaller literals than
        /// the rest, and the third Ch17b entry is smaller than the two before it. Code using the
        /// table should not assume sorted order.
        /// </summary>
        public static readonly ArmyDataBlock[] ArmyTable = new ArmyDataBlock[]
        {
            new ArmyDataBlock(0x18FB39, 5, ArmyDataFormat.Short, ChapterNames.Ch1),
            new ArmyDataBlock(0x18FBA1, 3, ArmyDataFormat.Short, ChapterNames.Ch1),
            new ArmyDataBlock(0x18FBE1, 2, ArmyDataFormat.Short, ChapterNames.Ch1),
            new ArmyDataBlock(0x18FC0B, 1, ArmyDataFormat.Long, ChapterNames.Ch1),
            new ArmyDataBlock(0x18FC25, 11, ArmyDataFormat.Short, ChapterNames.Ch1),
            new ArmyDataBlock(0x18FD05, 2, ArmyDataFormat.Short, ChapterNames.Ch1),
            new ArmyDataBlock(0x18FD31, 2, ArmyDataFormat.Short, ChapterNames.Ch1),

            new ArmyDataBlock(0x18F91C, 1, ArmyDataFormat.Long, ChapterNames.Ch2),
            new ArmyDataBlock(0x18F936, 2, ArmyDataFormat.Short, ChapterNames.Ch2),
            new ArmyDataBlock(0x18F962, 3, ArmyDataFormat.Short, ChapterNames.Ch2),
            new ArmyDataBlock(0x18F9A2, 3, ArmyDataFormat.Short, ChapterNames.Ch2),
            new ArmyDataBlock(0x18F9E2, 3, ArmyDataFormat.Short, ChapterNames.Ch2),
            new ArmyDataBlock(0x18FA22, 2, ArmyDataFormat.Short, ChapterNames.Ch2),
            new ArmyDataBlock(0x18FA4C, 1, ArmyDataFormat.Long, ChapterNames.Ch2),
            new ArmyDataBlock(0x18FA66, 2, ArmyDataFormat.Short, ChapterNames.Ch2),
            new ArmyDataBlock(0x18FA92, 4, ArmyDataFormat.Short, ChapterNames.Ch2),
            new ArmyDataBlock(0x18FAE4, 1, ArmyDataFormat.Long, ChapterNames.Ch2),

            new ArmyDataBlock(0x18F66F, 2, ArmyDataFormat.Short, ChapterNames.Ch2x),
            new ArmyDataBlock(0x18F69B, 3, ArmyDataFormat.Short, ChapterNames.Ch2x),
            new ArmyDataBlock(0x18F6DB, 4, ArmyDataFormat.Short, ChapterNames.Ch2x),
            new ArmyDataBlock(0x18F72F, 3, ArmyDataFormat.Short, ChapterNames.Ch2x),
            new ArmyDataBlock(0x18F76F, 4, ArmyDataFormat.Short, ChapterNames.Ch2x),
            new ArmyDataBlock(0x18F7C3, 2, ArmyDataFormat.Short, ChapterNames.Ch2x),
            new ArmyDataBlock(0x18F7EF, 2, ArmyDataFormat.Short, ChapterNames.Ch2x),
            new ArmyDataBlock(0x18F819, 10, ArmyDataFormat.Long, ChapterNames.Ch2x),

            new ArmyDataBlock(0x18F31A, 2, ArmyDataFormat.Short, ChapterNames.Ch3),
            new ArmyDataBlock(0x18F346, 7, ArmyDataFormat.Short, ChapterNames.Ch3),
            new ArmyDataBlock(0x18F3D6, 3, ArmyDataFormat.Short, ChapterNames.Ch3),
            new ArmyDataBlock(0x18F416, 2, ArmyDataFormat.Short, ChapterNames.Ch3),
            new ArmyDataBlock(0x18F442, 3, ArmyDataFormat.Short, ChapterNames.Ch3),
            new ArmyDataBlock(0x18F482, 3, ArmyDataFormat.Short, ChapterNames.Ch3),
            new ArmyDataBlock(0x18F4C0, 4, ArmyDataFormat.Long, ChapterNames.Ch3),
            new ArmyDataBlock(0x18F522, 4, ArmyDataFormat.Short, ChapterNames.Ch3),
            new ArmyDataBlock(0x18F598, 2, ArmyDataFormat.Long, ChapterNames.Ch3),

            new ArmyDataBlock(0x18EF97, 5, ArmyDataFormat.Short, ChapterNames.Ch4),
            new ArmyDataBlock(0x18EFFF, 2, ArmyDataFormat.Short, ChapterNames.Ch4),
            new ArmyDataBlock(0x18F02B, 6, ArmyDataFormat.Short, ChapterNames.Ch4),
            new ArmyDataBlock(0x18F0A5, 2, ArmyDataFormat.Long, ChapterNames.Ch4),
            new ArmyDataBlock(0x18F0D7, 6, ArmyDataFormat.Short, ChapterNames.Ch4),
            new ArmyDataBlock(0x18F153, 6, ArmyDataFormat.Short, ChapterNames.Ch4),
            new ArmyDataBlock(0x18F1CD, 2, ArmyDataFormat.Long, ChapterNames.Ch4),
            new ArmyDataBlock(0x18F1FF, 3, ArmyDataFormat.Short, ChapterNames.Ch4),
            new ArmyDataBlock(0x18F23F, 3, ArmyDataFormat.Short, ChapterNames.Ch4),
            new ArmyDataBlock(0x18F27F, 3, ArmyDataFormat.Short, ChapterNames.Ch4),
            new ArmyDataBlock(0x18F2BF, 4, ArmyDataFormat.Short, ChapterNames.Ch4),

            new ArmyDataBlock(0x18EB4A, 6, ArmyDataFormat.Short, ChapterNames.Ch4x),
            new ArmyDataBlock(0x18EBC6, 2, ArmyDataFormat.Short, ChapterNames.Ch4x),
            new ArmyDataBlock(0x18EBF2, 4, ArmyDataFormat.Short, ChapterNames.Ch4x),
            new ArmyDataBlock(0x18EC46, 24, ArmyDataFormat.Short, ChapterNames.Ch4x),
            new ArmyDataBlock(0x18EE28, 6, ArmyDataFormat.Long, ChapterNames.Ch4x),

            new ArmyDataBlock(0x18E687, 2, ArmyDataFormat.Short, ChapterNames.Ch5),
            new ArmyDataBlock(0x18E6B1, 4, ArmyDataFormat.Long, ChapterNames.Ch5),
            new ArmyDataBlock(0x18E713, 6, ArmyDataFormat.Short, ChapterNames.Ch5),
            new ArmyDataBlock(0x18E78F, 10, ArmyDataFormat.Short, ChapterNames.Ch5),
            new ArmyDataBlock(0x18E85B, 19, ArmyDataFormat.Short, ChapterNames.Ch5),
            new ArmyDataBlock(0x18E9D9, 6, ArmyDataFormat.Long, ChapterNames.Ch5),

            new ArmyDataBlock(0x18E22A, 2, ArmyDataFormat.Long, ChapterNames.Ch6),
            new ArmyDataBlock(0x18E25C, 17, ArmyDataFormat.Short, ChapterNames.Ch6),
            new ArmyDataBlock(0x18E3B4, 6, ArmyDataFormat.Short, ChapterNames.Ch6),
            new ArmyDataBlock(0x18E430, 2, ArmyDataFormat.Short, ChapterNames.Ch6),
            new ArmyDataBlock(0x18E45C, 4, ArmyDataFormat.Short, ChapterNames.Ch6),
            new ArmyDataBlock(0x18E4AE, 1, ArmyDataFormat.Long, ChapterNames.Ch6),
            new ArmyDataBlock(0x18E4C8, 4, ArmyDataFormat.Short, ChapterNames.Ch6),
            new ArmyDataBlock(0x18E51C, 10, ArmyDataFormat.Short, ChapterNames.Ch6),
            new ArmyDataBlock(0x18E5E8, 3, ArmyDataFormat.Short, ChapterNames.Ch6),

            new ArmyDataBlock(0x18DE9B, 1, ArmyDataFormat.Long, ChapterNames.Ch7),
            new ArmyDataBlock(0x18DEB5, 3, ArmyDataFormat.Short, ChapterNames.Ch7),
            new ArmyDataBlock(0x18DEF5, 3, ArmyDataFormat.Short, ChapterNames.Ch7),
            new ArmyDataBlock(0x18DF35, 3, ArmyDataFormat.Short, ChapterNames.Ch7),
            new ArmyDataBlock(0x18DF73, 1, ArmyDataFormat.Long, ChapterNames.Ch7),
            new ArmyDataBlock(0x18DF8D, 9, ArmyDataFormat.Short, ChapterNames.Ch7),
            new ArmyDataBlock(0x18E043, 1, ArmyDataFormat.Long, ChapterNames.Ch7),
            new ArmyDataBlock(0x18E05D, 12, ArmyDataFormat.Short, ChapterNames.Ch7),
            new ArmyDataBlock(0x18E151, 8, ArmyDataFormat.Short, ChapterNames.Ch7),

            new ArmyDataBlock(0x18DD06, 4, ArmyDataFormat.Long, ChapterNames.Ch8),
            new ArmyDataBlock(0x18DD68, 9, ArmyDataFormat.Short, ChapterNames.Ch8),
            new ArmyDataBlock(0x18DE1E, 3, ArmyDataFormat.Long, ChapterNames.Ch8),

            new ArmyDataBlock(0x18D853, 39, ArmyDataFormat.Short, ChapterNames.Ch8x),

            new ArmyDataBlock(0x18D508, 1, ArmyDataFormat.Long, ChapterNames.Ch9),
            new ArmyDataBlock(0x18D522, 4, ArmyDataFormat.Short, ChapterNames.Ch9),
            new ArmyDataBlock(0x18D576, 26, ArmyDataFormat.Short, ChapterNames.Ch9),
            new ArmyDataBlock(0x18D782, 2, ArmyDataFormat.Short, ChapterNames.Ch9),
            new ArmyDataBlock(0x18D7AE, 2, ArmyDataFormat.Short, ChapterNames.Ch9),
            new ArmyDataBlock(0x18D7DA, 2, ArmyDataFormat.Short, ChapterNames.Ch9),
            new ArmyDataBlock(0x18D804, 1, ArmyDataFormat.Long, ChapterNames.Ch9),

            new ArmyDataBlock(0x18D1EF, 1, ArmyDataFormat.Long, ChapterNames.Ch10),
            new ArmyDataBlock(0x18D209, 7, ArmyDataFormat.Short, ChapterNames.Ch10),
            new ArmyDataBlock(0x18D299, 22, ArmyDataFormat.Short, ChapterNames.Ch10),
            new ArmyDataBlock(0x18D453, 3, ArmyDataFormat.Long, ChapterNames.Ch10),
            new ArmyDataBlock(0x18D49D, 2, ArmyDataFormat.Short, ChapterNames.Ch10),

            new ArmyDataBlock(0x18CEFE, 28, ArmyDataFormat.Short, ChapterNames.Ch11),
            new ArmyDataBlock(0x18D130, 1, ArmyDataFormat.Long, ChapterNames.Ch11),
            new ArmyDataBlock(0x18D14A, 2, ArmyDataFormat.Short, ChapterNames.Ch11),
            new ArmyDataBlock(0x18D174, 1, ArmyDataFormat.Long, ChapterNames.Ch11),

            new ArmyDataBlock(0x18CA35, 36, ArmyDataFormat.Short, ChapterNames.Ch11x),
            new ArmyDataBlock(0x18CD09, 6, ArmyDataFormat.Short, ChapterNames.Ch11x),
            new ArmyDataBlock(0x18CD85, 6, ArmyDataFormat.Short, ChapterNames.Ch11x),
            new ArmyDataBlock(0x18CE01, 6, ArmyDataFormat.Short, ChapterNames.Ch11x),
            new ArmyDataBlock(0x18CE7B, 1, ArmyDataFormat.Long, ChapterNames.Ch11x),
            new ArmyDataBlock(0x18CE95, 3, ArmyDataFormat.Short, ChapterNames.Ch11x),
            new ArmyDataBlock(0x18CED3, 1, ArmyDataFormat.Long, ChapterNames.Ch11x),

            new ArmyDataBlock(0x18C78A, 27, ArmyDataFormat.Short, ChapterNames.Ch12),
            new ArmyDataBlock(0x18C9A8, 4, ArmyDataFormat.Long, ChapterNames.Ch12),

            new ArmyDataBlock(0x18C3F9, 17, ArmyDataFormat.Short, ChapterNames.Ch12x),
            new ArmyDataBlock(0x18C54F, 9, ArmyDataFormat.Long, ChapterNames.Ch12x),

            new ArmyDataBlock(0x18BFD0, 39, ArmyDataFormat.Short, ChapterNames.Ch13),
            new ArmyDataBlock(0x18C2E0, 5, ArmyDataFormat.Short, ChapterNames.Ch13),
            new ArmyDataBlock(0x18C346, 2, ArmyDataFormat.Long, ChapterNames.Ch13),
            new ArmyDataBlock(0x18C378, 3, ArmyDataFormat.Short, ChapterNames.Ch13),
            new ArmyDataBlock(0x18C3B6, 2, ArmyDataFormat.Long, ChapterNames.Ch13),

            new ArmyDataBlock(0x18BA01, 38, ArmyDataFormat.Short, ChapterNames.Ch14),
            new ArmyDataBlock(0x18BCFD, 5, ArmyDataFormat.Short, ChapterNames.Ch14),
            new ArmyDataBlock(0x18BD65, 5, ArmyDataFormat.Short, ChapterNames.Ch14),
            new ArmyDataBlock(0x18BDCD, 7, ArmyDataFormat.Short, ChapterNames.Ch14),
            new ArmyDataBlock(0x18BE5D, 9, ArmyDataFormat.Short, ChapterNames.Ch14),
            new ArmyDataBlock(0x18BF13, 5, ArmyDataFormat.Long, ChapterNames.Ch14),

            new ArmyDataBlock(0x18B700, 6, ArmyDataFormat.Short, ChapterNames.Ch14x),
            new ArmyDataBlock(0x18B77A, 26, ArmyDataFormat.Long, ChapterNames.Ch14x),

            new ArmyDataBlock(0x18B3B5, 20, ArmyDataFormat.Short, ChapterNames.Ch15),
            new ArmyDataBlock(0x18B549, 3, ArmyDataFormat.Short, ChapterNames.Ch15),
            new ArmyDataBlock(0x18B589, 3, ArmyDataFormat.Short, ChapterNames.Ch15),
            new ArmyDataBlock(0x18B5C9, 3, ArmyDataFormat.Short, ChapterNames.Ch15),
            new ArmyDataBlock(0x18B607, 1, ArmyDataFormat.Long, ChapterNames.Ch15),
            new ArmyDataBlock(0x18B621, 3, ArmyDataFormat.Short, ChapterNames.Ch15),
            new ArmyDataBlock(0x18B65F, 1, ArmyDataFormat.Long, ChapterNames.Ch15),
            new ArmyDataBlock(0x18B679, 2, ArmyDataFormat.Short, ChapterNames.Ch15),
            new ArmyDataBlock(0x18B6A3, 2, ArmyDataFormat.Long, ChapterNames.Ch15),

            new ArmyDataBlock(0x18AE48, 40, ArmyDataFormat.Short, ChapterNames.Ch16a),
            new ArmyDataBlock(0x18B16C, 12, ArmyDataFormat.Short, ChapterNames.Ch16a),
            new ArmyDataBlock(0x18B25E, 1, ArmyDataFormat.Long, ChapterNames.Ch16a),
            new ArmyDataBlock(0x18B278, 8, ArmyDataFormat.Short, ChapterNames.Ch16a),
            new ArmyDataBlock(0x18B31A, 5, ArmyDataFormat.Long, ChapterNames.Ch16a),

            new ArmyDataBlock(0x18A90B, 46, ArmyDataFormat.Short, ChapterNames.Ch17a),
            new ArmyDataBlock(0x18ACA7, 10, ArmyDataFormat.Short, ChapterNames.Ch17a),
            new ArmyDataBlock(0x18AD71, 6, ArmyDataFormat.Long, ChapterNames.Ch17a),

            new ArmyDataBlock(0x18A6FC, 20, ArmyDataFormat.Short, ChapterNames.Ch16b),
            new ArmyDataBlock(0x18A88E, 4, ArmyDataFormat.Long, ChapterNames.Ch16b),

            new ArmyDataBlock(0x18A621, 1, ArmyDataFormat.Long, ChapterNames.Ch17b),
            new ArmyDataBlock(0x18A63B, 6, ArmyDataFormat.Short, ChapterNames.Ch17b),
            new ArmyDataBlock(0x18A2AB, 33, ArmyDataFormat.Short, ChapterNames.Ch17b),
            new ArmyDataBlock(0x18A543, 11, ArmyDataFormat.Short, ChapterNames.Ch17b),

            new ArmyDataBlock(0x189CEA, 49, ArmyDataFormat.Short, ChapterNames.Ch18),
            new ArmyDataBlock(0x18A0C2, 2, ArmyDataFormat.Short, ChapterNames.Ch18),
            new ArmyDataBlock(0x18A0EE, 2, ArmyDataFormat.Short, ChapterNames.Ch18),
            new ArmyDataBlock(0x18A118, 4, ArmyDataFormat.Long, ChapterNames.Ch18),

            new ArmyDataBlock(0x189889, 31, ArmyDataFormat.Short, ChapterNames.Ch19),
            new ArmyDataBlock(0x189AF7, 2, ArmyDataFormat.Long, ChapterNames.Ch19),
            new ArmyDataBlock(0x189B29, 3, ArmyDataFormat.Short, ChapterNames.Ch19),
            new ArmyDataBlock(0x189B69, 4, ArmyDataFormat.Short, ChapterNames.Ch19),
            new ArmyDataBlock(0x189BBD, 3, ArmyDataFormat.Short, ChapterNames.Ch19),
            new ArmyDataBlock(0x189BFD, 3, ArmyDataFormat.Short, ChapterNames.Ch19),
            new ArmyDataBlock(0x189C3D, 4, ArmyDataFormat.Short, ChapterNames.Ch19),
            new ArmyDataBlock(0x189C8F, 1, ArmyDataFormat.Long, ChapterNames.Ch19),
            new ArmyDataBlock(0x189CA9, 1, ArmyDataFormat.Short, ChapterNames.Ch19),

            new ArmyDataBlock(0x189196, 9, ArmyDataFormat.Short, ChapterNames.Ch20),
            new ArmyDataBlock(0x18924E, 13, ArmyDataFormat.Short, ChapterNames.Ch20),
            new ArmyDataBlock(0x189356, 19, ArmyDataFormat.Short, ChapterNames.Ch20),
            new ArmyDataBlock(0x1894D6, 13, ArmyDataFormat.Short, ChapterNames.Ch20),
            new ArmyDataBlock(0x1895DE, 4, ArmyDataFormat.Short, ChapterNames.Ch20),
            new ArmyDataBlock(0x189632, 2, ArmyDataFormat.Short, ChapterNames.Ch20),
            new ArmyDataBlock(0x18965E, 4, ArmyDataFormat.Short, ChapterNames.Ch20),
            new ArmyDataBlock(0x1896B2, 4, ArmyDataFormat.Short, ChapterNames.Ch20),
            new ArmyDataBlock(0x189706, 13, ArmyDataFormat.Short, ChapterNames.Ch20),
            new ArmyDataBlock(0x18980C, 1, ArmyDataFormat.Long, ChapterNames.Ch20),

            new ArmyDataBlock(0x188D51, 37, ArmyDataFormat.Short, ChapterNames.Ch21),
            new ArmyDataBlock(0x189039, 6, ArmyDataFormat.Short, ChapterNames.Ch21),
            new ArmyDataBlock(0x1890B5, 2, ArmyDataFormat.Short, ChapterNames.Ch21),
            new ArmyDataBlock(0x1890E1, 2, ArmyDataFormat.Short, ChapterNames.Ch21),
            new ArmyDataBlock(0x18910D, 2, ArmyDataFormat.Short, ChapterNames.Ch21),
            new ArmyDataBlock(0x189137, 1, ArmyDataFormat.Long, ChapterNames.Ch21),

            new ArmyDataBlock(0x188864, 30, ArmyDataFormat.Short, ChapterNames.Ch21x),
            new ArmyDataBlock(0x188ABE, 2, ArmyDataFormat.Long, ChapterNames.Ch21x),
            new ArmyDataBlock(0x188AF0, 2, ArmyDataFormat.Short, ChapterNames.Ch21x),
            new ArmyDataBlock(0x188B1C, 5, ArmyDataFormat.Short, ChapterNames.Ch21x),
            new ArmyDataBlock(0x188B82, 1, ArmyDataFormat.Long, ChapterNames.Ch21x),
            new ArmyDataBlock(0x188B9C, 5, ArmyDataFormat.Short, ChapterNames.Ch21x),
            new ArmyDataBlock(0x188C04, 2, ArmyDataFormat.Short, ChapterNames.Ch21x),

            new ArmyDataBlock(0x188427, 44, ArmyDataFormat.Short, ChapterNames.Ch22),
            new ArmyDataBlock(0x18879B, 4, ArmyDataFormat.Short, ChapterNames.Ch22),
            new ArmyDataBlock(0x1887ED, 2, ArmyDataFormat.Long, ChapterNames.Ch22),

            new ArmyDataBlock(0x188002, 21, ArmyDataFormat.Short, ChapterNames.Ch23),
            new ArmyDataBlock(0x1881A8, 1, ArmyDataFormat.Long, ChapterNames.Ch23),
            new ArmyDataBlock(0x1881C2, 2, ArmyDataFormat.Short, ChapterNames.Ch23),
            new ArmyDataBlock(0x1881EC, 12, ArmyDataFormat.Long, ChapterNames.Ch23),
            new ArmyDataBlock(0x18830E, 10, ArmyDataFormat.Short, ChapterNames.Ch23),
            new ArmyDataBlock(0x1883DA, 2, ArmyDataFormat.Short, ChapterNames.Ch23),

            new ArmyDataBlock(0xCF2A6, 47, ArmyDataFormat.Short, ChapterNames.Ch24),
            new ArmyDataBlock(0xCF656, 2, ArmyDataFormat.Short, ChapterNames.Ch24),
            new ArmyDataBlock(0xCF682, 2, ArmyDataFormat.Short, ChapterNames.Ch24),
            new ArmyDataBlock(0xCF6AE, 2, ArmyDataFormat.Short, ChapterNames.Ch24),
            new ArmyDataBlock(0xCF6D8, 4, ArmyDataFormat.Long, ChapterNames.Ch24),

            new ArmyDataBlock(0xCF7B5, 23, ArmyDataFormat.Short, ChapterNames.Ch24x),
            new ArmyDataBlock(0xCF985, 4, ArmyDataFormat.Short, ChapterNames.Ch24x),
            new ArmyDataBlock(0xCF9D9, 2, ArmyDataFormat.Short, ChapterNames.Ch24x),

            new ArmyDataBlock(0xCFAF2, 32, ArmyDataFormat.Short, ChapterNames.Final),
            new ArmyDataBlock(0xCFD74, 14, ArmyDataFormat.Long, ChapterNames.Final),

        };

        /// <summary>
        /// Static readonly rather than const, so callers read the value from the field at run time
        /// instead of having it copied into them when they compile.
        /// </summary>
        public static readonly int EnemyGrowthsEntries = 9;
        /// <summary>
        /// Written in hex like the ArmyTable literals. Like EnemyGrowthsEntries, it is static
        /// readonly and is read from the field at run time.
        /// </summary>
        public static readonly int EnemyGrowthsTableStart = 0x40246;
    }
}
