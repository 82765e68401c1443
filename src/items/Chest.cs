/*
 * Names chest contents by chapter and item. Each member has its own hexadecimal value instead of
 * the default count from zero, so values do not follow declared order and none is zero.
 */
namespace fe5Randomiser.items
{
    public enum Chest
    {
        Ch3ArmourSlayer = 0x18F5D5,
        Ch3Meteor = 0x18F619,
        Ch4xIronBlade = 0x18EECB,
        Ch4xHeroSword = 0x18EF0F,
        Ch4xLifeRing = 0x18EF53,
        Ch5SkillRing = 0x18EA7E,
        Ch5Lockpick = 0x18EAC2,
        Ch5MagicRing = 0x18EB06,
        Ch8xLegRing = 0x18DB70,
        Ch8xWrath = 0x18DBB4,
        Ch8xDevilAxe = 0x18DBF8,
        Ch8xHammer = 0x18DC3C,
        Ch8xNeir = 0x18DC80,
        Ch8xHolyWater = 0x18DCC4,
        Ch11TorchStaff = 0x18D1AD,
        Ch12xCharge = 0x18C636,
        Ch12xShieldRing = 0x18C67A,
        Ch12xReserveStaff = 0x18C6BE,
        Ch12xArmourSlayer = 0x18C702,
        Ch12xKnightProof = 0x18C746,
        Ch18Nova = 0x18A19B,
        Ch18BuildRing = 0x18A1DF,
        Ch18DoorKey = 0x18A223,
        Ch18SilverSword = 0x18A267,
        Ch20KnightProof = 0x189847,
        Ch21xKnightProof = 0x188C85,
        Ch21xBolting = 0x188D0D,
        Ch21xUnlockStaff = 0x188CC9,
        Ch21xVulnerary = 0x188C41,
        /// <summary>
        /// The Ch24 and Ch24x entries have smaller values than all the entries above them.
        /// </summary>
        Ch24KiaStaff = 0xCF75F,
        Ch24xKnightProof = 0xCFA26,
        Ch24xPowerRing = 0xCFA6A,
        Ch24xDefenceRing = 0xCFAAE
    }
}
