// Stand-in for two asset packages that the scripts name in a using only (a screenshot tool and the
// cross-platform input of Unity's standard assets): their namespaces, with nothing in them.
namespace DarkArtsStudios.ScreenshotCreator { }
namespace UnityStandardAssets.CrossPlatformInput { }
