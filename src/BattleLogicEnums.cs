namespace BattleLogicEnums
{
}
