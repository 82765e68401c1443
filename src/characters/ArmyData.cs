/*
 * Wraps fixed-length unit placement records in the shared ROM byte array and reads and writes each
 * field in place through StartIndex. GenerateArmyDataList builds one wrapper for each record in a
 * run of back-to-back records. The constructor copies the seven inventory bytes into Inventory,
 * and edits to that array reach the ROM only when WriteInventory is called.
 */
using fe5Randomiser.classes;
using fe5Randomiser.items;
using System;
using System.Collections.Generic;

namespace fe5Randomiser.characters
{
    // Stores Army Placement in the Archaoes map
    public class ArmyData
    {
        /// <summary>
        /// Every field moves two bytes later for each unit of the format's numeric value;
        /// StartIndex applies this.
        /// </summary>
        private static readonly int longOffset = 2;

        private static readonly int characterOffset = 0x00;
        private static readonly int eventXOffset = 0x2;
        private static readonly int inventoryOffset = 0x08;
        private static readonly int inventorySize = 7;
        private static readonly int levelOffset = 0x0F;
        private static readonly int aiOffset = 0x10;

        private static readonly int shortEntryLength = 0x14;
        private static readonly int longEntryLength = 0x18;

        public static readonly int MapWidth = 0x40;

        private ArmyDataFormat format;
        private int memoryLoc;

        private byte[] _rom;

        public Item[] Inventory;

        public byte Level
        {
            get
            {
                // Only the low five bits hold the level, so a byte of 0x25 reads as 5.
                return (byte)(_rom[StartIndex(levelOffset)] % 0x20);
            }
        }

        public byte EventX
        {
            get
            {
                return _rom[StartIndex(eventXOffset)];
            }
        }

        public byte AI1
        {
            get
            {
                return _rom[StartIndex(aiOffset)];
            }
            set
            {
                _rom[StartIndex(aiOffset)] = value;
            }
        }
        public byte AI2
        {
            get
            {
                return _rom[StartIndex(aiOffset + 1)];
            }
            set
            {
                _rom[StartIndex(aiOffset + 1)] = value;
            }
        }

        public Character CharacterID
        {
            get
            {
                // Stored as two bytes, low byte first: 0x23 then 0x01 reads as 0x123, and the
                // setter splits a value the same way.
                return (Character)(_rom[StartIndex(characterOffset)] + _rom[StartIndex(characterOffset + 1)] * 0x100);
            }

            set
            {
                _rom[StartIndex(characterOffset)] = (byte)((int)value % 0x100);
                _rom[StartIndex(characterOffset + 1)] = (byte)((int)value / 0x100);
            }
        }

        public int StartIndex(int offset)
        {
            // Record start, plus the format shift, plus the field offset: with memoryLoc 0x1000, a
            // format value of 1 and offset 0x10, this gives 0x1012.
            return memoryLoc + longOffset * (int)format + offset;
        }

        /// <summary>
        /// Short records are 0x14 bytes apart and records of any other format are 0x18 apart, so
        /// entry 2 of a Short list starting at 0x1000 begins at 0x1028.
        /// </summary>
        public static List<ArmyData> GenerateArmyDataList(int startIndex, int entries, ArmyDataFormat armyFormat, byte[] romData)
        {
            List<ArmyData> armyData = new List<ArmyData>();
            for (int i = 0; i < entries; i++)
            {
                int adjustedStart;
                if (armyFormat == ArmyDataFormat.Short)
                {
                    adjustedStart = startIndex + i * shortEntryLength;
                }
                else
                {
                    adjustedStart = startIndex + i * longEntryLength;
                }

                armyData.Add(new ArmyData(adjustedStart, armyFormat, romData));
            }

            return armyData;
        }

        public ArmyData(int memLoc, ArmyDataFormat armyFormat, byte[] romData)
        {
            memoryLoc = memLoc;
            format = armyFormat;
            _rom = romData;
            Inventory = new Item[inventorySize];

            for (int i = 0; i < inventorySize; i++)
            {
                Inventory[i] = (Item)_rom[StartIndex(inventoryOffset + i)];
            }
        }

        public void WriteInventory()
        {
            for (int i = 0; i < inventorySize; i++)
            {
                _rom[StartIndex(inventoryOffset + i)] = (byte)Inventory[i];
            }
        }

        public string PrintInventory()
        {
            string inventory = "Inventory:";
            foreach (Item item in Inventory)
            {
                // Empty slots are skipped, so with no items only the prefix is returned, and every
                // listed name keeps a trailing comma.
                if (item != Item.Nothing)
                {
                    inventory += String.Format(" {0},", item);
                }
            }
            return inventory;
        }

        public void ForceDismount(List<CharacterData> characterDatas, List<ClassData> classDatas)
        {
        }
    }
}
