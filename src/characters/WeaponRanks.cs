/*
 * Holds a character's ten weapon experience bytes, read from or copied into a ROM byte array at an
 * offset, and answers queries on them. CanUseWeapon combines GetUsableWeapons and GetWeaponProf
 * with the Maps lookups for an item's group and lock.
 */
using fe5Randomiser.items;
using System.Collections.Generic;
using System.Linq;

namespace fe5Randomiser.characters
{
    public class WeaponRanks
    {
        public static readonly int Length = 0xA;

        public byte[] Ranks;

        public byte GetPrimaryWeaponExp()
        {
            return Ranks.Max();
        }

        /// <summary>
        /// Keeps the top two in one pass, so a tie counts twice: {30, 30, 0, …} returns 30, not 0.
        /// </summary>
        public byte GetSecondaryWeaponExp()
        {
            byte primary = 0;
            byte secondary = 0;
            for (int i = 0; i < Length; i++)
            {
                if (Ranks[i] > primary)
                {
                    secondary = primary;
                    primary = Ranks[i];
                } else if (Ranks[i] > secondary)
                {
                    secondary = Ranks[i];
                }
            }
            return secondary;
        }

        public void WriteToRom(byte[] rom, int index)
        {
            Ranks.CopyTo(rom, index);
        }

        public List<Group> GetUsableWeapons()
        {
            List<Group> result = new List<Group>();
            for (int i = 0; i < Length; i++)
            {
                // The array index is cast straight to Group, so slot order must match the enum.
                if (Ranks[i] >= 50)
                    result.Add((Group)i);
            }

            return result;
        }

        public int GetWeaponProf(Group group)
        {
            if (group == Group.Item) 
                return 50;

            // Sword and any group past Item read slot 0.
            if (group > Group.Item || group == Group.Sword) 
                return Ranks[0];

            return Ranks[(int)group];
        }

        public bool CanUseWeapon(ItemData item)
        {
            // A lock above Prof.A skips the rank check, but the group must still reach 50.
            return GetUsableWeapons().Contains(Maps.GetGroup(item.ID, true)) && 
                   (GetWeaponProf(Maps.GetGroup(item.ID, true)) >= (int)Maps.IDToProf[item.Lock] || Maps.IDToProf[item.Lock] > Prof.A);    
        }

        public WeaponRanks()
        {
            Constructor(new byte[Length]);
        }

        public WeaponRanks(byte[] ranks)
        {
            Constructor(ranks);
        }

        public WeaponRanks(byte[] rom, int index)
        {
            Constructor(rom.Skip(index).Take(Length).ToArray());
        }

        private void Constructor(byte[] ranks)
        {
            // Longer input is cut to Length, while shorter input stays short.
            Ranks = ranks.Take(Length).ToArray();
        }
    }
}
