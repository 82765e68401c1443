using System;

using fe5Randomiser;
using fe5Randomiser.Properties;

namespace fe5Randomiser
{
    public static class Terrain
    {
        #region Properties
        
        /// <summary>
        /// The cost table holds one row of terrainCostTableLength bytes per movement type, and each
        /// row is indexed by terrain id.
        /// </summary>
        private static readonly int terrainCostTableStart = 0x310BD;
        private static readonly int terrainCostTableLength = 44;

        /// <summary>
        /// Any cost above this is treated as impassable and gets rewritten. Without the rewrite,
        /// movement can crash the game.
        /// </summary>
        private static readonly byte crashPreventionCost = 20;

        private static readonly byte verySlow = 6;
        private static readonly byte slow = 5;
        private static readonly byte moderate = 4;
        private static readonly byte fast = 3;

        enum ImpassibleTerrainType { Peak = 0x00, Thicket = 0x01, Sea = 0x05, River, Mountain, Lake = 0x10, Indoor1 = 0x1C, Indoor2 = 0x1E, Indoor3 = 0x20, Pillar = 0x22, Indoor4 = 0x27, Indoor5 = 0x28 };
        enum MovementType { Mounted = 0x00, PrMounted = 0x01, Flying = 0x02, Ground = 0x03, Armour = 0x04, Berserker = 0x06, MntThief = 0x07, Pirate = 0x08, Lords = 0x09, Caster = 0x0A, Thief = 0x0B }

        #endregion

        #region Private
        /// <summary>
        /// The byte offset is start + movement*44 + terrain. For example, Pirate (8) on Lake (0x10)
        /// is 0x310BD + 352 + 16.
        /// </summary>
        private static void WriteCost(byte[] rom, MovementType mov, ImpassibleTerrainType ter, byte val)
        {
            rom[((int)mov * terrainCostTableLength) + terrainCostTableStart + (int)ter] = val;
        }

        private static byte CheckCost(byte[] rom, MovementType mov, ImpassibleTerrainType ter)
        {
            return rom[((int)mov * terrainCostTableLength) + terrainCostTableStart + (int)ter];
        }
        #endregion

        #region Public
        /// <summary>
        /// Makes every impassable terrain enterable for every movement type. Only costs above
        /// crashPreventionCost are rewritten, so terrain that is already passable keeps its cost.
        /// </summary>
        public static void AllTerrainMod(byte[] rom)
        {
            foreach (MovementType movementType in Enum.GetValues(typeof(MovementType)))
            {
                foreach (ImpassibleTerrainType impassableTerrainType in Enum.GetValues(typeof(ImpassibleTerrainType)))
                {
                    if (CheckCost(rom,movementType,impassableTerrainType) > crashPreventionCost)
                    {
                        // Mounted, PrMounted and Flying are the enum values below Ground.
                        if (movementType < MovementType.Ground)
                        {
                            // Terrain ids above Lake are the indoor ones here; Pillar is kept on
                            // the very slow cost.
                            if (impassableTerrainType > ImpassibleTerrainType.Lake && impassableTerrainType != ImpassibleTerrainType.Pillar)
                            {
                                WriteCost(rom, movementType, impassableTerrainType, fast);

                            }
                            else
                            {
                                WriteCost(rom, movementType, impassableTerrainType, verySlow);
                            }

                        }
                        else if (movementType == MovementType.Berserker)
                        {
                            WriteCost(rom, movementType, impassableTerrainType, moderate);
                        }
                        else
                        {
                            WriteCost(rom, movementType, impassableTerrainType, slow);
                        }
                    }
                }
            }

            // These fixed overrides run after the loop, so they always replace whatever the loop
            // wrote for these pairs.
            WriteCost(rom, MovementType.MntThief, ImpassibleTerrainType.Peak, moderate);
            WriteCost(rom, MovementType.MntThief, ImpassibleTerrainType.Thicket, moderate);
            WriteCost(rom, MovementType.Pirate, ImpassibleTerrainType.Sea, moderate);
            WriteCost(rom, MovementType.Pirate, ImpassibleTerrainType.River, moderate);
            WriteCost(rom, MovementType.Pirate, ImpassibleTerrainType.Lake, moderate);
        }

        /// <summary>
        /// Caps every cost above crashPreventionCost at exactly that value, leaving lower costs
        /// untouched.
        /// </summary>
        public static void AntiCrashTerrainTweaks(byte[] rom)
        {
            foreach (MovementType movementType in Enum.GetValues(typeof(MovementType)))
            {
                foreach (ImpassibleTerrainType impassableTerrainType in Enum.GetValues(typeof(ImpassibleTerrainType)))
                {
                    if (CheckCost(rom, movementType, impassableTerrainType) > crashPreventionCost)
                    {
                        WriteCost(rom, movementType, impassableTerrainType, crashPreventionCost);

                    }
                }
            }
        }
        #endregion

    }
}
