// Stand-in for the editor screenshot plug-in's namespace; not the plug-in's code: the project only
// names the namespace in a `using`.
namespace DarkArtsStudios.ScreenshotCreator
{
    internal static class Placeholder
    {
    }
}
