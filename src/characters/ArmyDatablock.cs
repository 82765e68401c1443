/*
 * Describes one run of entries: where it starts, how many entries it has, which layout they use
 * and which chapter they belong to.
 */
namespace fe5Randomiser.characters
{
    public struct ArmyDataBlock
    {
        public int StartIndex, NumberOfEntries;
        public ArmyDataFormat Format;
        public ChapterNames Chapter;

        public ArmyDataBlock(int startIndex, int entries, ArmyDataFormat format, ChapterNames chapter)
        {
            StartIndex = startIndex;
            NumberOfEntries = entries;
            Format = format;
            Chapter = chapter;
        }
    }
}
