using System;
using System.Collections.Generic;
using System.Linq;


namespace fe5Randomiser.skills
{
    /// <summary>
    /// Holds skill flags as three bitmask bytes of Helpers.skillListLength bits each. Skill n sits
    /// in byte n/8 at bit n%8.
    /// </summary>
    public class SkillBlock
    {
        #region Properties
        public byte Skill1List { get; private set; }
        public byte Skill2List { get; private set; }
        public byte Skill3List { get; private set; }
        #endregion

        #region Methods
        public void SetSkills(List<Skill> skillList)
        {
            // Clearing first makes SetSkills replace the whole set. The += below only stays a bit
            // set while the list holds no duplicates; a repeated skill would carry into another
            // bit.
            Skill1List = 0;
            Skill2List = 0;
            Skill3List = 0;

            foreach (Skill skill in skillList)
            {
                if ((int)skill < Helpers.skillListLength)
                {
                    Skill1List += (byte)Math.Pow(2, (int)skill);
                }
                else if ((int)skill < Helpers.skillListLength * 2)
                {
                    Skill2List += (byte)Math.Pow(2, ((int)skill - Helpers.skillListLength));
                }
                else
                {
                    Skill3List += (byte)Math.Pow(2, ((int)skill - Helpers.skillListLength * 2));
                }
            }
        }

        public List<Skill> GetFullList()
        {
            List<Skill> skillList = new List<Skill>();

            // The list comes back ordered by bit position, with the three bytes interleaved, not
            // sorted by skill value.
            for (int i = 0; i < Helpers.skillListLength; i++)
            {
                if ((Skill1List & 1 << i) != 0)
                {
                    skillList.Add((Skill)i);
                }

                if ((Skill2List & 1 << i) != 0)
                {
                    skillList.Add((Skill)(i + Helpers.skillListLength));
                }

                if ((Skill3List & 1 << i) != 0)
                {
                    skillList.Add((Skill)(i + (Helpers.skillListLength * 2)));
                }
            }

            return skillList;
        }

        public string GetNames()
        {
            string name = "";
            foreach (Skill skill in GetFullList())
            {
                name += string.Format("{0}, ", skill.ToString());
            }
            // The result keeps a trailing ", " and is empty when no skills are set.
            return name;
        }

        /// <summary>
        /// Weapon entries store only the second and third bytes, so the weapon layout uses two
        /// bytes starting at index.
        /// </summary>
        public void WriteSkills(byte[] _rom, int index, bool weapon = false)
        {
            if (weapon)
            {
                _rom[index] = Skill2List;
                _rom[index + 1] = Skill3List;
            }
            else
            {
                _rom[index] = Skill1List;
                _rom[index + 1] = Skill2List;
                _rom[index + 2] = Skill3List;
            }
        }

        /// <summary>
        /// Keeps the skill count but draws each new skill without replacement. SkillPrep runs
        /// first, so GetFullList then counts only the randomisable skills.
        /// </summary>
        public void SwapSkills(Random random, bool weapon = false)
        {
            List<Skill> rsList = SkillPrep();
            List<Skill> randomisableSkills = Helpers.AllRandomisableSkills(!weapon, weapon);

            // This ends with an error if fewer skills are left to draw than the block already
            // holds.
            for (int i = 0; i < GetFullList().Count(); i++)
            {
                Skill skill = randomisableSkills.ElementAt(random.Next(randomisableSkills.Count()));
                rsList.Add(skill);
                randomisableSkills.Remove(skill);
            }

            SetSkills(rsList);
        }

        public void SkillRando(CoreProcess.RandoMethod randoMethod, Random random, bool weapon, int min, int max, int vari)
        {
            SkillRando(randoMethod, random, weapon, min, max, vari, false);
        }

        public void SkillRando(CoreProcess.RandoMethod randoMethod, Random random, bool weapon, int min, int max, int vari, bool forceSkill, Skill sk = Skill.Nihil)
        {
            List<Skill> rsList = SkillPrep();
            List<Skill> randomisableSkills = Helpers.AllRandomisableSkills(!weapon, weapon);
            List<Skill> skillsToChange = GetFullList();

            // A forced skill takes one slot, so the bounds shrink by one and it is not replaced or
            // drawn again.
            if (forceSkill)
            {
                rsList.Add(sk);
                randomisableSkills.Remove(sk);
                min--;
                max--;
                if (skillsToChange.Contains(sk)) skillsToChange.Remove(sk);
            }

            int skillCount = skillsToChange.Count();
            // These two methods set how many skills are drawn; any other keeps the count.
            if (randoMethod == CoreProcess.RandoMethod.AdjustedPool) skillCount = AdjustedSkillPool(random, skillCount, min, max, vari);
            if (randoMethod == CoreProcess.RandoMethod.Chaotic) skillCount = ChaoticSkillPool(random, min, max, vari);


            for (int i = 0; i < skillCount; i++)
            {
                // Drawing stops early once the pool runs out.
                if (randomisableSkills.Count() == 0) break; // Break if there are no more skills to choose from
                sk = randomisableSkills.ElementAt(random.Next(randomisableSkills.Count()));
                rsList.Add(sk);
                randomisableSkills.Remove(sk);
            }

            SetSkills(rsList);
        }

        public int ChaoticSkillPool(Random random, int min, int max, int vari)
        {
            return random.Next(min, max);
        }

        public int AdjustedSkillPool(Random random, int poolcount, int min, int max, int vari)
        {
            return CoreProcess.StandardIntRando(random, min, max, vari, poolcount);
        }

        /// <summary>
        /// Strips the protected skills from this block and returns them, so callers can add them
        /// back unchanged after randomising.
        /// </summary>
        private List<Skill> SkillPrep()
        {
            List<Skill> skillsList = GetFullList();
            List<Skill> skillsToRemove = new List<Skill>();
            

            foreach (Skill skill in skillsList)
            {
                if (Helpers.DontRandomise(skill)) skillsToRemove.Add(skill);
            }
                

            foreach (Skill skill in skillsToRemove)
            { skillsList.Remove(skill); }

            SetSkills(skillsList);
            

            return skillsToRemove;
            
        }

        public SkillBlock()
        {
            constructor(0, 0, 0);
        }

        /// <summary>
        /// This constructor is for weapon data, which has no first skill byte, so that byte stays
        /// 0.
        /// </summary>
        public SkillBlock(byte skills2, byte skills3)
        {
            constructor(0, skills2, skills3);
        }

        public SkillBlock(byte skills1, byte skills2, byte skills3)
        {
            constructor(skills1, skills2, skills3);

        }

        public SkillBlock(byte[] skills)
        {
            constructor( skills[0], skills[1], skills[2]);
        }

        public SkillBlock(byte[] rom, int index)
        {
            constructor(rom[index], rom[index + 1], rom[index + 2]);
        }

        void constructor(byte skills1, byte skills2, byte skills3)
        {
            Skill1List = skills1;
            Skill2List = skills2;
            Skill3List = skills3;
        }
        #endregion

    }
}
