// Stands in for the outside namespaces the game names only in `using` lines, none of whose types it
// uses: TextMesh Pro, Unity Timeline and Analytics, Firebase Extensions, Master Audio, Soomla, Arabic Support,
// Swipe Menus, Stores, BuildConfig, Syvaza Extension Library and Simple Localization. Each holds one internal
// placeholder, so that the namespace exists and nothing else is declared.
namespace TMPro { internal sealed class UsingOnly { } }
namespace UnityEngine.Timeline { internal sealed class UsingOnly { } }
namespace UnityEngine.Analytics { internal sealed class UsingOnly { } }
namespace Firebase.Extensions { internal sealed class UsingOnly { } }
namespace DarkTonic.MasterAudio { internal sealed class UsingOnly { } }
namespace Core.Soomla { internal sealed class UsingOnly { } }
namespace ArabicSupport { internal sealed class UsingOnly { } }
namespace SwipeMenus { internal sealed class UsingOnly { } }
namespace Stores { internal sealed class UsingOnly { } }
namespace BuildConfig { internal sealed class UsingOnly { } }
namespace Syvaza_ExtensionLibrary { internal sealed class UsingOnly { } }
namespace Assets.SimpleLocalization.Scripts { internal sealed class UsingOnly { } }
