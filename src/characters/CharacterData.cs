using fe5Randomiser.classes;
using fe5Randomiser.skills;
using System;
using System.Linq;

namespace fe5Randomiser.characters
{
    // Stores and manipulates all the character data for a unit.
    public class CharacterData
    {
        private byte[] _rom;

        #region Memory Offsets
        private static readonly int tableStartIndex = 0x31A2D;          // Where the Offline data begins.
        /// <summary>
        /// Each character has one fixed 48-byte record. The record for ID n starts at 0x31A2D + (n
        /// - 1) * 48.
        /// </summary>
        private static readonly int tableEntryLength = 48;              // Length of a unit's Chapter 3 Offline data.

        private static readonly int baseStatsIndex = 0x00;              // offset from the starting index.
        private static readonly int moveStarsIndex = 0x09;              // offset from the starting index.
        private static readonly int pccIndex = 0x0A;                    // offset from the starting index.
        private static readonly int growthsIndex = 0x0B;                // offset from the starting index.
        private static readonly int weaponRanksIndex = 0x14;            // offset from the starting index.
        private static readonly int skillsIndex = 0x29;                 // offset from the starting index.
        private static readonly int classIndex = 0x2C;                  // offset from the starting index.
        private static readonly int leaderStarsIndex = 0x2D;            // offset from the starting index.
        private static readonly int mapSpriteIndex = 0x2E;              // offset from the starting index.

        private static readonly int classPromoTable = 0x402F1;          // Stores a list of a character's class and promotion
        private static readonly int classPromoEntryLength = 3;          // 3 bytes per entry
        /// <summary>
        /// 34 entries of 3 bytes each. Byte 0 is compared with the character ID, and byte 2 holds
        /// the promoted class.
        /// </summary>
        private static readonly int classPromoTableLength = 0x22;       // 34 entries
        private static readonly int classPromoCharacterIndex = 0x00;    // offset from the start of a class promo entry
        private static readonly int classPromoClassIndex = 0x02;        // offset from the start of a class promo entry
        #endregion

        /// <summary>
        /// A value of 0 means there is no event promotion slot.
        /// </summary>
        private int specialPromo;       // If a unit has an event that can promote them to something, this points to that.

        #region Data members
        // The enum corresponding to the memory location of a character's data.
        public Character Identity;

        // A character's base stats
        public StatLine Bases;

        // A character's growth rates.
        public StatLine Growths;

        // A character's weapon levels
        public WeaponRanks ProficiencyBoosts;

        // The skills a character start with.
        public SkillBlock Skills;
        #endregion

        #region Accessors
        public Class Class
        {
            get
            {
                return (Class)_rom[StartIndex(classIndex)];
            }
            set
            {
                _rom[StartIndex(classIndex)] = (byte)value;
            }
        }

        public byte MovementStars
        {
            get
            {
                return _rom[StartIndex(moveStarsIndex)];
            }
            set
            {
                _rom[StartIndex(moveStarsIndex)] = value;
            }
        }

        public byte LeadershipStars
        {
            get
            {
                return _rom[StartIndex(leaderStarsIndex)];
            }
            set
            {
                _rom[StartIndex(leaderStarsIndex)] = value;
            }
        }

        public byte PursuitCritical
        {
            get
            {
                return _rom[StartIndex(pccIndex)];
            }
            set
            {
                _rom[StartIndex(pccIndex)] = value;
            }
        }

        public byte MapSprite
        {
            get
            {
                return _rom[StartIndex(mapSpriteIndex)];
            }
            set
            {
                _rom[StartIndex(mapSpriteIndex)] = value;
            }
        }
        #endregion

        public void RandomisePromotion(Random random)
        {
            // The pool is based on the character's current class, so set Class before calling
            // this.
            Class[] promotions = HelperFunctions.GetAvailablePromotions(Class);

            int promoIndex = GetPromoIndex(Identity);
            if (promoIndex > 0 && promotions != null)
            {
                // The character ID is compared to the byte in one step, so IDs above 255 are never
                // found in the table.
                _rom[promoIndex] = (byte)promotions.ElementAt(random.Next(promotions.Count()));
            }

            if (specialPromo > 0 && promotions != null)
            {
                // The event promotion is drawn separately, so it can differ from the table
                // promotion.
                _rom[specialPromo] = (byte)promotions.ElementAt(random.Next(promotions.Count()));
            }
        }

        /// <summary>
        /// Writes the default promotion, at index 0, to the table entry. If an event slot also
        /// exists, it gets the second choice in the pool.
        /// </summary>
        public void CorrectPromotion()
        {
            Class[] promotions = HelperFunctions.GetAvailablePromotions(Class);

            int promoIndex = GetPromoIndex(Identity);
            if (promoIndex > 0 && promotions != null)
            {
                _rom[promoIndex] = (byte)promotions.First();
                if (specialPromo > 0)
                {
                    _rom[specialPromo] = (byte)promotions.ElementAt(1);
                }
                
            }
            else if (specialPromo > 0 && promotions != null)
            {
                _rom[specialPromo] = (byte)promotions.First();
            }

            
        }

        public string GetPromoString()
        {
            string promo = "";
            int promoIndex = GetPromoIndex(Identity);
            if (promoIndex > 0)
            {
                // promoIndex is -1 when the character has no table entry, so the check skips it.
                promo += String.Format(" {0}", (Class)_rom[promoIndex]);
            }

            if (specialPromo > 0)
            {
                promo += String.Format(" (event){0}", (Class)_rom[specialPromo]);
            }

            return promo;
        }

        public void UpdateSkills()
        {
            Skills.WriteSkills(_rom, StartIndex(skillsIndex), false);
        }

        public void UpdateBaseStats()
        {
            Bases.WriteStats(_rom, StartIndex(baseStatsIndex), true);
        }

        public void UpdateGrowths()
        {
            Growths.WriteStats(_rom, StartIndex(growthsIndex), true);
        }

        public void UpdateWeaponRanks()
        {
            ProficiencyBoosts.WriteToRom(_rom, StartIndex(weaponRanksIndex));
        }

        public void UpdateMapSprite()
        {
           // Throws if the current class has no entry in MapSpriteByte.
           _rom[StartIndex(mapSpriteIndex)] = HelperFunctions.MapSpriteByte[Class];
        }

        public CharacterData(byte[] rom, Character character, int specialPromotionIndex = 0)
        {
            _rom = rom;

            Identity = character;
            // The stat, rank and skill blocks are built from the ROM at construction. Later
            // changes to them are written back only by the Update methods.
            Bases = new StatLine(_rom, StartIndex(baseStatsIndex), true);
            Growths = new StatLine(_rom, StartIndex(growthsIndex), true);
            ProficiencyBoosts = new WeaponRanks(_rom, StartIndex(weaponRanksIndex));
            Skills = new SkillBlock(_rom, StartIndex(skillsIndex));
            specialPromo = specialPromotionIndex;
        }

        private int GetPromoIndex(Character c)
        {
            for(int i=0; i<classPromoTableLength; i++)
            {
                if(_rom[classPromoTable + (i*classPromoEntryLength) + classPromoCharacterIndex] == (int)c)
                {
                    return classPromoTable + (i * classPromoEntryLength) + classPromoClassIndex;
                }
            }

            return -1;
        }

        private int StartIndex(int offset)
        {
            // Since every table entry has the same offset from the others, and the unit ids are in order,
            // we can infer the object's start index from its offset and its Character id.
            return tableStartIndex + ((int)Identity - 1) * tableEntryLength + offset;
        }
    }
}
