namespace fe5Randomiser.items
{
    /// <summary>
    /// Identifies every location an item can appear in a shop. Shops cannot have duplicate items.
    /// </summary>
    public enum Shop : int
    {
        /// <summary>
        /// Values index the shop slots in a strict run from 0 to 26 with no gaps. Code may index
        /// arrays by them, so new entries belong at the end. Names skip the chapters that have no
        /// shop. A shop may not hold the same item twice.
        /// </summary>
        BattlePreps = 0,
        Vendor1 = 1,
        Vendor2 = 2,
        Vendor3 = 3,
        Vendor6 = 4,
        Armoury6 = 5,
        Vendor7 = 6,
        Vendor8 = 7,
        Armoury8 = 8,
        Vendor9 = 9,
        Armoury9 = 10,
        Vendor10 = 11,
        Armoury10 = 12,
        Vendor12 = 13,
        Vendor14 = 14,
        Armoury14 = 15,
        Vendor15 = 16,
        Vendor17a = 17,
        Armoury17a = 18,
        Vendor17b = 19,
        Armoury17b = 20,
        Vendor20 = 21,
        Vendor21 = 22,
        Armoury21 = 23,
        Vendor22 = 24,
        Armoury22 = 25,
        Secret24 = 26
    }
}
