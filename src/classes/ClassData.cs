/*
 * Wraps one class's fixed-size entry in a ROM byte array. The constructor reads base stats, weapon
 * ranks and the skill block from offsets within the entry, and the Update methods write edited
 * skills or base stats back to the same offsets in the same array. IsMounted answers from the
 * in-memory skill block, so it reflects edits before they are written.
 */
using fe5Randomiser.characters;
using fe5Randomiser.skills;
using fe5Randomiser.items;
using System;
using System.Linq;

namespace fe5Randomiser.classes
{
    public class ClassData
    {
        private static readonly int tableStartIndex = 0x30000;
        private static readonly int tableEntryLength = 36;

        private static readonly int baseStatsIndex = 0;
        private static readonly int weaponProfsIndex = 9;
        private static readonly int skillsIndex = 19;

        private byte[] _rom;

        public Class ID;
        public WeaponRanks WeaponRanks;
        public StatLine BaseStats;
        public SkillBlock ClassSkills;

        /// <summary>
        /// IDs are 1-based, so class 3 starts at 0x30000 + 2 * 36 = 0x30048 and its skill block at
        /// 0x30048 + 19 = 0x3005B.
        /// </summary>
        private int StartIndex(int offset)
        {
            return tableStartIndex + ((int)ID - 1) * tableEntryLength + offset;
        }

        public ClassData(byte[] romData, Class id)
        {
            _rom = romData;
            ID = id;
            ClassSkills = new SkillBlock(_rom, this.StartIndex(skillsIndex));
            BaseStats = new StatLine(_rom, this.StartIndex(baseStatsIndex), false);
            WeaponRanks = new WeaponRanks(_rom, this.StartIndex(weaponProfsIndex));
        }

        public void UpdateSkills()
        {
            ClassSkills.WriteSkills(_rom, this.StartIndex(skillsIndex), false);
        }

        public void UpdateBaseStats()
        {
            BaseStats.WriteStats(_rom, this.StartIndex(baseStatsIndex), false);
        }

        public bool IsMounted()
        {
            if (ClassSkills.GetFullList().Contains(Skill.Canto)) return true;
            else return false;
        }
    }
}
