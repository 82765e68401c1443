using System;
using System.Collections.Generic;
using fe5Randomiser.skills;

namespace fe5Randomiser.items
{
    public class ItemData
    {
        #region Properties
        private static readonly int tableStartIndex = 0x1800C2;
        private static readonly int tableEntryLength = 23; //Size of a single entry

        private static readonly int tableEntryGroup = 0;
        private static readonly int tableEntryPower = 1;
        private static readonly int tableEntryAccuracy = 2;
        private static readonly int tableEntryWeight = 3;
        private static readonly int tableEntryUses = 4;
        private static readonly int tableEntryCritical = 5;
        private static readonly int tableEntryOnHitEffect = 18;
        private static readonly int tableEntrySkills1 = 19;
        private static readonly int tableEntrySkills2 = 20;

        private static readonly int tableEntry2Lock = 7;
        private static readonly int tableEntry2StatBonus = 11;

        public Item ID;
        public Value Val;

        /// <summary>
        /// Item ids start at 1, so id 1 maps to tableStartIndex. Item.Nothing, which is 0, would
        /// point one entry before the table.
        /// </summary>
        private int AdrStart { get { return tableStartIndex + (((int)ID - 1) * tableEntryLength); } }

        public Group Grp
        {
            get { return (Group)_rom[AdrStart + tableEntryGroup]; }
        }
        public byte Power
        {
            get { return _rom[AdrStart + tableEntryPower]; }
            set { _rom[AdrStart + tableEntryPower] = value;}
        }
        public byte Accuracy
        {
            get { return _rom[AdrStart + tableEntryAccuracy]; }
            set { _rom[AdrStart + tableEntryAccuracy] = value; }
        }
        public byte Weight
        {
            get { return _rom[AdrStart + tableEntryWeight]; }
            set { _rom[AdrStart + tableEntryWeight] = value; }
        }
        public byte Uses
        {
            get { return _rom[AdrStart + tableEntryUses]; }
            set { _rom[AdrStart + tableEntryUses] = value; }
        }
        public byte Critical
        {
            get { return _rom[AdrStart + tableEntryCritical]; }
            set { _rom[AdrStart + tableEntryCritical] = value; }
        }
        public byte OnHitEffect
        {
            get { return _rom[AdrStart + tableEntryOnHitEffect]; }
            set { _rom[AdrStart + tableEntryOnHitEffect] = value; }
        }
        private byte Skills1
        {
            get { return _rom[AdrStart + tableEntrySkills1]; }
            set { _rom[AdrStart + tableEntrySkills1] = value; }
        }
        private byte Skills2
        {
            get { return _rom[AdrStart + tableEntrySkills2]; }
            set { _rom[AdrStart + tableEntrySkills2] = value; }
        }
        public DoubleByte Lock 
        {
            get { return new DoubleByte(_rom[AdrStart + tableEntry2Lock], _rom[AdrStart + tableEntry2Lock + 1]); }
            // Stored little-endian: the low byte comes first.
            set{ _rom[AdrStart + tableEntry2Lock] = value.LowerByte; _rom[AdrStart + tableEntry2Lock + 1] = value.UpperByte; }
        }
        public DoubleByte StatBonus
        {
            get { return new DoubleByte(_rom[AdrStart + tableEntry2StatBonus], _rom[AdrStart + tableEntry2StatBonus + 1]); }
            set { _rom[AdrStart + tableEntry2StatBonus] = value.LowerByte; _rom[AdrStart + tableEntry2StatBonus + 1] = value.UpperByte; }
        }
        #endregion

        #region Private member vars
        private byte[] _rom;
        public SkillBlock Skills;
        #endregion

        #region Methods
        public void UpdateSkills()
        {
            // Only randomisable weapons have their skill bytes written back; calls for other items
            // do nothing.
            if (IsRandomisableWeapon())
            {
                Skills1 = Skills.Skill2List;
                Skills2 = Skills.Skill3List;
            }
        }
        public void RandomiseWeaponData(CoreProcess.RandomisationSettings.WeaponSettings settings, Random random)
        {
            if (IsRandomisableWeapon())
            {
                Power = CoreProcess.StandardByteRando(random, settings.Damage.Min, settings.Damage.Max, settings.Damage.Var, Power);
                Accuracy = CoreProcess.StandardByteRando(random, settings.Hit.Min, settings.Hit.Max, settings.Hit.Var, Accuracy);
                Critical = CoreProcess.StandardByteRando(random, settings.Crit.Min, settings.Crit.Max, settings.Crit.Var, Critical);
                Weight = CoreProcess.StandardByteRando(random, settings.Weight.Min, settings.Weight.Max, settings.Weight.Var, Weight);
                
                // Uses of 1 or 255 are left unchanged and only the values in between are rerolled.
                if (Uses > 1 && Uses < 255)
                    Uses = CoreProcess.StandardByteRando(random, settings.Durability.Min, settings.Durability.Max, settings.Durability.Var, Uses);
            }
            else if (Grp == Group.Staff)
            {
                Weight = CoreProcess.StandardByteRando(random, settings.Weight.Min, settings.Weight.Max, settings.Weight.Var, Weight);
                Uses = CoreProcess.StandardByteRando(random, settings.Durability.Min, settings.Durability.Max, settings.Durability.Var, Uses);
            }
        }

        private bool IsRandomisableWeapon()
        {
            if (Grp == Group.Item || Grp == Group.Staff || ID == Item.Nothing || ID == Item.BrokenSword || ID == Item.BrokenLance || ID == Item.BrokenAxe || ID == Item.BrokenBow) return false;
            return true;
        }

        public ItemData(Item id, byte[] romdata)
        {
            ID = id;
            _rom = romdata;
            // The weapon skill bytes map to the block's second and third bytes, and UpdateSkills
            // writes them back in the same order.
            Skills = new SkillBlock(Skills1, Skills2);
        }
        #endregion
    }

    public class ShopData
    {
        #region Properties
        private static int item1 = 2;
        private static int noItems = 8;
        private static int itemSpacing = 2;

        private int memoryLoc;
        private byte[] _rom;

        public Item[] inventory;
        #endregion

        public ShopData(int memLoc, byte[] romData)
        {
            _rom = romData;
            memoryLoc = memLoc;
            inventory = new Item[noItems];
            for (int i = 0; i < noItems; i++)
            {
                // Each item id sits in the low byte of a 2-byte slot starting 2 bytes into the
                // shop, with 8 slots per shop.
                inventory[i] = (Item)_rom[memoryLoc + item1 + (i * itemSpacing)];
            }
        }

        public void WriteInventory()
        {
            for (int i = 0; i < noItems; i++)
            {
                _rom[memoryLoc + item1 + (i * itemSpacing)] = (byte)inventory[i];
            }
        }

        public string PrintInventory()
        {
            string name = "";
            for (int i = 0; i < noItems; i++)
            {
                // This reads the ROM rather than the inventory array, so edits that have not been
                // written yet do not show.
                Item inventoryPiece = (Item)_rom[memoryLoc + item1 + (i * itemSpacing)];
                if (inventoryPiece!=Item.Nothing) name += string.Format("{0}, ", inventoryPiece);
            }
            return name;
        }
    }

    public class DoubleByte:IEquatable<DoubleByte>
    {
        #region Properties
        public byte LowerByte;
        public byte UpperByte;
        #endregion

        #region Constructors & Methods
        public DoubleByte(byte lower, byte upper)
        {
            LowerByte = lower;
            UpperByte = upper;
        }

        public int GetIntValue()
        {
            // For example, lower 0x34 and upper 0x12 give 0x1234 = 4660.
            return LowerByte + (UpperByte * 256);
        }

        public override bool Equals(object obj) { return Equals(obj as DoubleByte); }
        public bool Equals(DoubleByte other)
        {
            // Using != here goes through the overloaded operator, which treats two nulls as equal
            // and so avoids recursion on a null argument.
            return other != null &&
                   LowerByte == other.LowerByte &&
                   UpperByte == other.UpperByte;
        }

        public override int GetHashCode()
        {
            var hashCode = 1894478629;
            hashCode = hashCode * -1521134295 + LowerByte.GetHashCode();
            hashCode = hashCode * -1521134295 + UpperByte.GetHashCode();
            return hashCode;
        }

        public static bool operator ==(DoubleByte byte1, DoubleByte byte2) {return EqualityComparer<DoubleByte>.Default.Equals(byte1, byte2);}
        public static bool operator !=(DoubleByte byte1, DoubleByte byte2) { return !(byte1 == byte2); }
        #endregion
        
    }
}
