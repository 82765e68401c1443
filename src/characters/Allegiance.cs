/*
 * Names the allegiances a unit can hold, numbered from zero in declared order, so Invalid is the
 * default value.
 */
namespace fe5Randomiser.characters
{
    public enum Allegiance
    {
        Invalid, PrAll, Manster, PrManster, LifisCrew, PrLifis,
        Bandit, PrBandit, HiredSword, PrHired, PitFighter,
        Lopto, MagiSquad, Thracia, PrThracia, Leonster,
        Freege, PrFreege, Silesia, Alster, PrAlster,
        Resistance, GelbRitter, Unaffiliated, PrUnaffiliated
    }
}
