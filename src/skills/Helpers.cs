using System;
using System.Linq;
using System.Collections.Generic;

namespace fe5Randomiser.skills
{
    public static class Helpers
    {
        #region Properties
        public static readonly int skillListLength = 8;
        #endregion

        #region Methods
        /// <summary>
        /// These skills are always kept as they are and never drawn as replacements.
        /// </summary>
        public static bool DontRandomise(Skill s)
        {
            switch (s)
            {
                case (Skill.Unk1x4):
                case (Skill.OnOff):
                case (Skill.Canto):
                case (Skill.Unk1x80):
                case (Skill.Unk2x4):
                case (Skill.Unk3x20):
                case (Skill.Immortal):
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The parameters mean exclude, not include: true for noWeaponSkills drops Brave, and true
        /// for noCharacterSkills drops every skill in the first byte.
        /// </summary>
        public static List<Skill> AllRandomisableSkills(bool noWeaponSkills, bool noCharacterSkills)
        {
            List<Skill> allSkills = ((Skill[])Enum.GetValues(typeof(Skill))).ToList();
            List<Skill> skillsToRemove = new List<Skill>();

            foreach (Skill skill in allSkills)
            {
                // && binds tighter than ||, so each exclusion flag pairs only with its own test.
                if (Helpers.DontRandomise(skill) || Helpers.WeaponOnly(skill) && noWeaponSkills || Helpers.CharacterOnly(skill) && noCharacterSkills) skillsToRemove.Add(skill);
            }
            foreach (Skill skill in skillsToRemove)
            {
                allSkills.Remove(skill);
            }
            return allSkills;
            
        }

        public static bool WeaponOnly(Skill s)
        {
            return (s == Skill.Brave);
        }
        public static bool CharacterOnly(Skill s)
        {
            // Skills in the first bitmask byte have values 0 to 7, which is the byte weapons do
            // not store.
            return ((int)s < skillListLength);
        }
        #endregion

    }

}
