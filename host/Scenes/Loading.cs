// The "Loading" scene, built in code since scene files are not written: it is empty (the game only
// loads and unloads it while a level loads; the loading screen itself is Bootstrap's UI).
namespace Host
{
    public static class LoadingScene
    {
        public static void Build()
        {
        }
    }
}
