/*
 * Named groups numbered in declared order; DontTouch is zero and so the default value.
 */
namespace fe5Randomiser.characters
{
    public enum RandoGroup
    {
        DontTouch, Player, Boss, BossGeneric, Generic, GenericFixed, BossGrowth
    }
}
