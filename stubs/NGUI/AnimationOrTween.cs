// Plain stand-in for NGUI's namespace AnimationOrTween (only `using`d by the game). An empty namespace exists
// only in the compilation that declares it, so src/Game.csproj compiles this file too.
namespace AnimationOrTween
{
}
