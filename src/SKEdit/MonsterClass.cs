/*
 * Lists monster kinds; None comes first, so it is the enum's default value, zero.
 */
namespace SKEdit
{
    public enum MonsterClass { None, PanelMonster, Spark, Ghost, Neul, Dragon, Barbarian, Gargoyle, Fire,
						Fairy, Princess, BombJack, Saramandor, DemonsHead}
}
