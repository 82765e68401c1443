/*
 * Names the two layouts an ArmyDataBlock can use for its entries.
 */
namespace fe5Randomiser.characters
{
    public enum ArmyDataFormat
    {
        Short, Long
    }
}
