/*
 * Numbers 24 skills consecutively from 0x0 to 0x17 with no gaps, so each value can serve directly
 * as a zero-based index into a 24-entry array.
 */
namespace fe5Randomiser.skills
{
    public enum Skill
    {
        Dance = 0x0,
        Steal = 0x1,
        Unk1x4 = 0x2,
        Bargain = 0x3,
        Renewal = 0x4,
        OnOff = 0x5,
        Canto = 0x6,
        Unk1x80 = 0x7,
        Adept = 0x8,
        Charm = 0x9,
        Unk2x4 = 0xa,
        Miracle = 0xb,
        Vantage = 0xc,
        Duel = 0xd,
        Pavise = 0xe,
        Nihil = 0xf,
        Wrath = 0x10,
        Astra = 0x11,
        Luna = 0x12,
        Sol = 0x13,
        Elite = 0x14,
        Unk3x20 = 0x15,
        Brave = 0x16,
        Immortal = 0x17
    }
}
