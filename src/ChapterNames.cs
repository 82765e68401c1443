/*
 * Names the chapters in order, numbered from zero; ArmyDataBlock tags each block with one.
 */
namespace fe5Randomiser
{
    public enum ChapterNames
    {
        Ch1, Ch2, Ch2x, Ch3, Ch4, Ch4x, Ch5,
        Ch6, Ch7, Ch8, Ch8x, Ch9, Ch10,
        Ch11, Ch11x, Ch12, Ch12x, Ch13, Ch14, Ch14x, Ch15,
        Ch16a, Ch17a, Ch16b, Ch17b, Ch18,
        Ch19, Ch20, Ch21, Ch21x, Ch22, Ch23, Ch24, Ch24x, Final
    }
}
