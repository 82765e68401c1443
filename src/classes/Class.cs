/*
 * Declares the class list, whose values count from zero starting with Nothing, and two small
 * enums. ClassFocus is read by StatLine.CorrectToFocus: Magic makes magic lead strength, Physical,
 * Quick and Amoured make strength lead, and Hybrid leaves both alone. ClassType's values also
 * count from zero, starting with Unpromoted.
 */
namespace fe5Randomiser.classes
{
    /// <summary>
    /// Member order fixes each value, so inserting or reordering members shifts every later value;
    /// Nothing is 0 and MercenaryF is last.
    /// </summary>
    public enum Class
    {
        Nothing, SocialKnight, LanceKnight, ArchKnight,
        AxeKnight, SwordKnight, Troubadour, LordKnightUU,
        DukeKnight, MasterKnightUU, Paladin, PaladinF,
        BowKnight, ForrestKnight, MageKnight, GreatKnight,
        PegasusKnight, FalconKnightUU, DragonRider,
        DragonKnight, DragonMasterUU, BowFighter,
        SwordFighter, Swordmaster, Sniper, ForrestUU, General,
        EmperorUU, Baron, LanceArmour, AxeArmour, BowArmour,
        SwordArmour, Berserker, MountainThief, MountainThief2,
        Warrior, Hunter, Pirate, JuniorLordUU, MageKnightDismounted,
        Lord, Prince, MageKnightFDismounted, BaronFUU, Dancer,
        Priest, Mage, LoptoMage, ThunderMage, WindMage,
        HighPriest, Bishop, Sage, Bard, Sister, DarkMage,
        DarkBishop, Thief, ThiefFighter, Civilian, LongArch,
        IronArch, KillerArch, DarkPrinceUU, AxeFighter,
        SocialKnightDismounted, LanceKnightDismounted,
        ArchKnightDismounted, AxeKnightDismounted,
        SwordKnightDismounted, TroubadourDismounted,
        LordKnightDismountedUU, DukeKnightDismounted,
        MasterKnightDismountedUU, PaladinDismounted,
        PaladinFDismounted, BowKnightDismounted,
        ForrestKnightDismounted, GreatKnightDismounted,
        PegasusKnightDismounted, FalconKnightDismountedUU,
        DragonRiderDismounted, DragonKnightDismounted,
        DragonMasterDismountedUU, ArchKnightF, ArchKnightFDismounted,
        BowKnightF, BowKnightFDismounted, MasterKnightFUU,
        MasterKnightFDismountedUU, DragonRiderF, DragonRiderFDismounted,
        DragonKnightF, DragonKnightFDismounted, DragonMasterFUU,
        DragonMasterFDismountedUU, PoisonArch, MageF, ThunderMageF, LoptoMageF,
        WindMageF, MageKnightF, SageF, PriestF, HighPriestF, SwordFighterF,
        ForrestFUU, SwordMasterF, BowFighterF, SniperF, ThiefF, ThiefFighterF,
        Mercenary, ThiefUU, PegasusRider, PegasusRiderDismounted, Soldier, Archer,
        MercenaryF
    }

    public enum ClassFocus { Hybrid, Magic, Physical, Quick, Amoured }
    public enum ClassType { Unpromoted, Promoted, Unused, LongArch, Dancer, Dismounted, DismountedP }
}
