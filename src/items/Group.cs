/*
 * Declares item groups and a letter rank, S to D with NA as zero, as integer enums.
 */
namespace fe5Randomiser.items
{
    public enum Group
    {
        Sword = 0,
        Lance = 1,
        Axe = 2,
        Bow = 3,
        Staff = 4,
        Fire = 5,
        Thunder = 6,
        Wind = 7,
        Light = 8,
        Dark = 9,
        // filler at this location
        Item = 11,
        /// <summary>
        /// These groups sit 16 apart, 80 to 128.
        /// </summary>
        FireSword = 80,
        ThunderSword = 96,
        WindSword = 112,
        LightSword = 128
    }

    public enum Value
    {
        NA = 0x0,
        S = 0x1,
        A = 0x2,
        B = 0x3,
        C = 0x4,
        D = 0x5
    }
}
