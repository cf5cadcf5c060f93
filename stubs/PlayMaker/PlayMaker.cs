// Stand-in for the PlayMaker package: only its namespace, which two scripts import and do not use.
namespace HutongGames.PlayMaker
{
}
