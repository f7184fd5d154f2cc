/*
 * Groups integer constants that identify scenes by role: data download, map, per-restaurant maps
 * and gameplay, and iPad variants.
 */
namespace GameSupport
{
    public class SceneName
    {
        public const int DOWNLOAD_DATA = 0;
        public const int SCENE_MAP = 2;
        
        public const int BURGER_MAP = 6;
        public const int SEAFOOD_MAP = 3;

        public const int BURGER_GAMEPLAY = 3;
        public const int SEAFOOD_GAMEPLAY = 4;

        public const int MAIN_MENU_IPAD = 5;
        public const int BURGER_GAMEPLAY_IPAD = 6;
    }
}
