/*
 * Names each village or chest item slot by chapter and item. Values are all distinct, so casting
 * an address back to Village gives one member name; an equal pair would make that name ambiguous.
 */
namespace fe5Randomiser.items
{
    /// <summary>
    /// Items that appear in villages (and sometimes treasure chests). Edits the item in a unique slot,
    /// and reroutes functionality to that slot using what are called 'patch codes'.
    /// </summary>
    public enum Village : int // uses address values
    {
        Ch1Pugi = 0x3e8120,
        Ch1LifeRing = 0x3e818c,
        Ch1Vulnerary = 0x3e81ef,
        Ch1IronSword = 0x3e8252,
        Ch1BraveAxe = 0x3e82be,
        Ch2SpeedRing = 0xc837c,
        Ch2Vulnerary = 0xc83e8,
        /// <summary>
        /// Within a chapter, members are not in address order: Ch3BaldoScroll at 0x6676d lies below
        /// Ch3SpeedRing at 0x667f2, so code must not assume ascending values.
        /// </summary>
        Ch3SpeedRing = 0x667f2,
        Ch3BaldoScroll = 0x6676d,
        Ch6KnightProof = 0xca6df,
        Ch6Rapier = 0xca81d,
        Ch6Paragon = 0xca8cd,
        Ch6HolyWater = 0xca97d,
        Ch6OdoScroll = 0xcaa2d,
        Ch7HolyWater = 0xcba26,
        Ch7Antidote = 0xcbaa2,
        Ch7KnightProof = 0xcbaec,
        Ch8KnightProof = 0xcc188,
        Ch8LuckRing = 0xcc1eb,
        Ch9Fala = 0x67384,
        Ch9Stamina = 0x673e7,
        Ch10RescueStaff = 0xcc90b,
        Ch10MagicUp = 0xcc99d,
        Ch12Vulnerary = 0xcdf68,
        Ch12MagicRing = 0xcdfb1,
        Ch12Heim = 0xce021,
        Ch12SilenceStaff = 0xce091,
        Ch13Hammer = 0xcea0e,
        Ch13ArmourSlayer = 0xce9ab,
        Ch13KnightProof = 0xce948,
        Ch14Rezziah = 0x3e9c1a,
        Ch14DragonLance = 0x3e9c84,
        Ch15SkillRing = 0x3eab12,
        Ch15ArmourSlayer = 0x3eaaaf,
        Ch15KillerLance = 0x3eab75,
        Ch15Ulir = 0x3eabd8,
        Ch16aHolyWater = 0x3eb72e,
        Ch16aBridgeKey = 0x3eb6cb,
        Ch16aKnightProof = 0x3eb791,
        Ch17aHolyWater = 0x3ec07b,
        Ch17aWarpStaff = 0x3ec141,
        Ch17aMagicRing = 0x3ec018,
        Ch17aRescueStaff = 0x3ec0de,
        /// <summary>
        /// The 1 and 2 suffixes separate two slots holding the same item in one chapter; their
        /// addresses, not their digits, set which slot is which.
        /// </summary>
        Ch19HealStaff1 = 0x3ed3fa,
        Ch19HealStaff2 = 0x3ed4c0,
        Ch19Wind = 0x3ed523,
        Ch19HolyWater1 = 0x3ed20b,
        Ch19HolyWater2 = 0x3ed397,
        Ch19SilverSword = 0x3ed26e,
        Ch19KillerLance = 0x3ed2d1,
        Ch19SpeedRing = 0x3ed334,
        Ch19MagicUpStaff = 0x3ed45d,
        Ch20SilenceStaff = 0x3edc3d,
        Ch21HolyWater1 = 0x3ee66f,
        Ch21SilverSword = 0x3ee735,
        Ch21HolyWater2 = 0x3ee6d2,
        /// <summary>
        /// Addresses fall in two bands, below 0xd0000 and from 0x3e8000 up; Ch22 uses the lower
        /// band although the chapters around it use the higher one.
        /// </summary>
        Ch22HolyWater = 0x67965,
        Ch22WarpStaff = 0x6782a,
        Ch22RescueStaff = 0x67a2b,
        Ch23HolyWater = 0x3ef670,
        Ch23Vulnerary = 0x3ef60d,
        Ch23Physic = 0x3ef6d3,
        Ch23BlaggiSword = 0x3ef8dc
    }
}
