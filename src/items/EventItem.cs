namespace fe5Randomiser.items
{
    /// <summary>
    /// Items that can only be obtained through events. Although there are also additional items of these types,
    /// those are purely cosmetic and cannot be obtained.
    /// </summary>
    public enum EventItem : int // uses address values
    {
        /// <summary>
        /// Each value is a position in the game image, not an item id, so reordering or renaming
        /// members is harmless but changing a number retargets the edit. Names with x come as they
        /// stand.
        /// </summary>
        Ch2xTorches = 0xb836c,
        Ch4xSetiScroll = 0x3e8e37,
        Ch7WarpStaff = 0xcbd3b,
        Ch9EliteSword = 0x67190,
        Ch13BraveBow = 0xcea94,
        Ch14xStamina1 = 0x3ea5e4,
        Ch14xStamina2 = 0x3ea606,
        Ch14xStamina3 = 0x3ea628,
        Ch14xStamina4 = 0x3ea64a,
        Ch14xStamina5 = 0x3ea66c,
        Ch14xStamina6 = 0x3ea68e,
        Ch15RestoreStaff = 0x3eb007,
        Ch17bKnightProof = 0x3ecb2f,
        Ch18MemberCard = 0x338b51,
        Ch19KnightProof = 0x3ed8bf
    }
}
